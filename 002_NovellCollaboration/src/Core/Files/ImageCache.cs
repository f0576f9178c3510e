/*
 * Keeps image files in a named folder under the application temp directory's Images subfolder,
 * where they are stored, checked and opened by file name.
 */
namespace Novell.Collaboration.Core.Files
{
    using System.IO;

	public class ImageCache
	{
        public static string SUBDIRECTORY = "Images";

        protected FileInfo _path;

        public ImageCache(string cacheName)
        {
            _path = new FileInfo(Path.Combine(AppFiles.Temp, SUBDIRECTORY, cacheName));
            if (!_path.Exists)
            {
                // CreateDirectory also creates missing parent folders, and it does nothing if the
                // directory already exists.
                Directory.CreateDirectory(_path.FullName);
            }            
        }

        public bool HasFile(string filename)
        {
            FileInfo file = new FileInfo(Path.Combine(_path.FullName, filename));
            return file.Exists;
        }

        public void AddFile(string filename, Stream content)
        {
            string outpath = Path.Combine(_path.FullName, filename);

            // FileMode.Create overwrites an existing file of the same name; the stream is closed
            // even if copying fails.
            FileStream outfile = new FileStream(outpath, FileMode.Create, FileAccess.Write);
            try
            {
                AppFiles.CopyStream(outfile, content);
            }
            finally
            {
                outfile.Close();
            }
        }

        public Stream GetFile(string filename)
        {
            // The caller owns the returned stream and must dispose it.
            return File.OpenRead(Path.Combine(_path.FullName, filename));
        }

        public System.Uri GetFileUri(string filename)
        {
            return (new System.Uri(Path.Combine(_path.FullName, filename), System.UriKind.Absolute));
        }        
	}
}

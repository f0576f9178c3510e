namespace Novell.Collaboration.Core.Files
{
	using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Security.Cryptography;
    using Novell.Collaboration.Model;

    /// <summary>
    /// Information about a document checked out from a collaboration provider into the local file system
    /// </summary>
    public class ManagedFile
    {
        private FileInfo _info;
        protected string _docId;
        protected string _hash;

        public ManagedFile(string path, Document doc)
        {
            string filename = null;

            // Older versions get the version in the name, e.g. "report.docx" at version 3 becomes
            // "report-v3.docx".
            if (doc.IsCurrentVersion)
            {
                filename = doc.Filename;
            }
            else
            {
                string basename = Path.GetFileNameWithoutExtension(doc.Filename);
                string ext = Path.GetExtension(doc.Filename);
                filename = string.Format("{0}-v{1}{2}", basename, doc.Version, ext);
            }

            _info = new FileInfo(Path.Combine(path, Path.GetFileName(filename)));
            _docId = doc.Id;
        }

        public ManagedFile(string path, string filename)
        {
            _info = new FileInfo(Path.Combine(path, filename));
            // Files made without a server document get a fresh guid as their id, so each new file
            // has its own key in the open-file table.
            _docId = Guid.NewGuid().ToString();
        }

        public string DocId { get { return _docId; } }

        /// <summary>
        /// True if the file is present on the file system
        /// </summary>
        public bool Exists { get { return _info.Exists; } }
        /// <summary>
        /// The file extension of this file
        /// </summary>
        public string Extension { get { return _info.Extension; } }
        /// <summary>
        /// The temporary directory this file is stored in
        /// </summary>
        public string TempPath { get { return _info.DirectoryName; } }
        /// <summary>
        /// The file name to use when saving this content back to the backend server
        /// </summary>
        public string FileName { get { return _info.Name; } }
        /// <summary>
        /// The full path to this file
        /// </summary>
        public string FullPath { get { return _info.FullName; } }

        /// <summary>
        /// True if the file has changed since it was released to this document. False if it matches its initial release.
        /// </summary>
        public bool IsModified
        {
            // Compared without case because the stored and current hashes are both lowercase hex;
            // a null hash on either side counts as a change unless both are null.
            get
            {
                StringComparer comparer = StringComparer.OrdinalIgnoreCase;
                bool unchanged = (comparer.Compare(_hash, ComputeHash()) == 0);
                return !unchanged;
            }
        }

        /// <summary>
        /// Update the local filesystem object to match an existing file on disk. If matched, true is returned,
        /// otherwise false is returned.
        /// </summary>
        /// <returns>True if an existing file is found</returns>
        public bool ResolveToExisting()
        {
            bool found = Exists;
            if (!found)
            {
                string found_filename = null;
                IEnumerable<string> files = Directory.EnumerateFiles(TempPath);
                foreach (string existing in files)
                {
                    // choose the first one
                    found_filename = existing;
                    break;
                }

                if (found_filename != null)
                {
                    _info = new FileInfo(Path.Combine(TempPath, found_filename));
                    found = _info.Exists;
                }
            }

            // The hash is reset even when no file is found, so IsModified then compares against
            // null.
            UpdateHash();
            return found;
        }

        protected string ComputeHash()
        {
            string hash = null;

            if (Exists)
            {
                // FileShare.ReadWrite lets the hash be read while another application holds the
                // file open for writing.
                using (FileStream stream = File.Open(FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (MD5 md5 = MD5.Create())
                    {
                        byte[] result = md5.ComputeHash(stream);

                        // Lowercase hex, two characters per byte, 32 characters for MD5.
                        StringBuilder sb = new StringBuilder();
                        for (int i = 0; i < result.Length; i++)
                        {
                            sb.Append(result[i].ToString("x2"));
                        }
                        hash = sb.ToString();
                    }
                }
            }

            return hash;
        }

        /// <summary>
        /// Update the current MD5 hash to whatever the file's contents are now
        /// </summary>
        public void UpdateHash()
        {
            _hash = ComputeHash();
        }
    }
}

/*
 * Keeps document content in per-file temporary directories while it is open, and removes it once
 * it is closed. OpenFile and NewFile each create a fresh GUID-named directory under AppFiles.Temp,
 * write the stream into it and register the ManagedFile in _openfiles. UpdateFile rekeys an entry
 * to another document without moving its directory. CloseFile moves an entry from _openfiles to
 * _closed, where it waits for deletion. Shutdown folds the still-open files into _closed, deletes
 * what it can directly, and hands any remaining paths to a separate cleaner process.
 */
namespace Novell.Collaboration.Core.Files
{
	using System;
    using System.IO;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Reflection;
    using System.Security.Cryptography;
    using log4net;
    using Novell.Collaboration.Model;


    /// <summary>
    /// Manage tempoary document content on disk
    /// </summary>
    public class FileManager
    {
        /// <summary>
        /// Looked up in the same directory as the running assembly by LaunchTempCleaner.
        /// </summary>
        protected static string TEMP_CLEANER_EXE = "TempCleaner.exe";
        protected static ILog _log = LogManager.GetLogger(typeof(FileManager));

        /// <summary>
        /// Keyed by document id, so OpenFile reuses an existing entry rather than writing a second
        /// copy of the same document.
        /// </summary>
        protected Dictionary<string, ManagedFile> _openfiles = new Dictionary<string,ManagedFile>();
        /// <summary>
        /// Content open in some application and pending cleanup
        /// </summary>
        protected List<ManagedFile> _closed = new List<ManagedFile>();

        public FileManager()
        {           
        }

        /// <summary>
        /// Returns the registered copy for doc.Id if there is one, and then the given stream is not
        /// read. Otherwise it writes the content to a new temp file. The hash is taken after the
        /// stream is closed, so IsModified later compares against the content as first written.
        /// </summary>
        public ManagedFile OpenFile(Document doc, Stream content)
        {
            ManagedFile file = null;

            if (!_openfiles.ContainsKey(doc.Id))
            {
                string path = Path.Combine(AppFiles.Temp, Guid.NewGuid().ToString());
                // A directory per file lets the document's own filename be used unchanged while
                // two open documents with the same name stay apart.
                Directory.CreateDirectory(path);

                file = new ManagedFile(path, doc);
                // The entry is added inside the using block after the copy, so if the copy throws,
                // the directory and partial file stay on disk but nothing is registered.
                using (FileStream fs = new FileStream(file.FullPath, FileMode.CreateNew, FileAccess.Write))
                {
                    AppFiles.CopyStream(fs, content);
                    _openfiles.Add(doc.Id, file);
                }

                file.UpdateHash();

                // The read-only attribute is set after writing and hashing; CleanupFile clears it
                // again before deleting.
                if (doc.IsReadOnly)
                {
                    File.SetAttributes(file.FullPath, FileAttributes.ReadOnly);
                }
            }
            else
            {
                file = _openfiles[doc.Id];
            }

            return file;
        }

        /// <summary>
        /// The ManagedFile gets a freshly generated GUID as its DocId. With null content no file is
        /// written and no hash is taken, so Exists stays false until something creates the file.
        /// </summary>
        public ManagedFile NewFile(string filename, Stream content = null)
        {
            string path = Path.Combine(AppFiles.Temp, Guid.NewGuid().ToString());
            Directory.CreateDirectory(path);

            ManagedFile file = new ManagedFile(path, filename);
            if (content != null)
            {
                using (FileStream fs = new FileStream(file.FullPath, FileMode.CreateNew, FileAccess.Write))
                {
                    AppFiles.CopyStream(fs, content);
                }
                file.UpdateHash();
            }
            // Registered under the generated id, so GetFile with a Document finds this entry only
            // after UpdateFile rekeys it to that document's id.
            _openfiles.Add(file.DocId, file);

            return file;
        }

        /// <summary>
        /// Drops the old entry and registers a new one built from doc in the same temp directory.
        /// The file on disk is not renamed; the new path comes from doc's filename. Re-hashing
        /// makes IsModified false for the current content. Add throws if doc's id already has an
        /// entry.
        /// </summary>
        public ManagedFile UpdateFile(ManagedFile file, Document doc)
        {
            ManagedFile updated = null;

            _openfiles.Remove(file.DocId);

            updated = new ManagedFile(file.TempPath, doc);
            _openfiles.Add(updated.DocId, updated);
            updated.UpdateHash();

            return updated;
        }

        /// <summary>
        /// Returns null when the document has no open entry.
        /// </summary>
        public ManagedFile GetFile(Document doc)
        {
            ManagedFile file = null;

            if (_openfiles.ContainsKey(doc.Id))
            {
                file = _openfiles[doc.Id];
            }

            return file;
        }

        public void Shutdown()
        {
            // force determination of whether this will need to be cleaned up now or later
            _closed.AddRange(_openfiles.Values);
            // Files that are still locked by another application stay in _closed after this call.
            CleanupFiles();

            // start a new process for cleaning up the files that still remain
            if (_closed.Count > 0 && LaunchTempCleaner(_closed))
            {
                // Cleared only when the cleaner process started; otherwise the entries stay in
                // _closed.
                _closed.Clear();
            }
        }

        /// <summary>
        /// Builds a command line of quoted full file paths separated by spaces, e.g. two files give
        /// "\"…\\a.docx\" \"…\\b.docx\" ". Returns false when the executable is missing or
        /// Process.Start throws; both cases are only logged.
        /// </summary>
        protected static bool LaunchTempCleaner(List<ManagedFile> closed)
        {
            bool launched = false;

            FileInfo assembly = new FileInfo(Assembly.GetExecutingAssembly().Location);
            FileInfo exe = new FileInfo(Path.Combine(assembly.Directory.FullName, TEMP_CLEANER_EXE));

            if (exe.Exists)
            {
                _log.Info(String.Format("Launching temp cleaner to remove {0} temp files", closed.Count));

                StringBuilder builder = new StringBuilder();
                foreach (ManagedFile file in closed)
                {
                    builder.Append("\"");
                    builder.Append(file.FullPath);
                    builder.Append("\" ");
                }

                try
                {
                    Process.Start(exe.FullName, builder.ToString());
                    launched = true;
                }
                catch (Exception e)
                {
                    _log.Warn("Error starting temp cleaner process", e);
                }
            }
            else
            {
                _log.Warn(String.Format("Unable to locate the temp cleaner executable at {0}", exe.FullName));
            }

            return launched;
        }

        /// <summary>
        /// Rebuilds _closed so that it holds only the entries whose deletion failed, and later
        /// calls retry those.
        /// </summary>
        protected void CleanupFiles()
        {
            // detect which are still in use and remove them from the list. we'll try again later
            List<ManagedFile> remaining = new List<ManagedFile>();
            foreach (ManagedFile file in _closed)
            {
                if (!CleanupFile(file))
                {
                    remaining.Add(file);
                }
            }
            _closed.Clear();
            _closed.AddRange(remaining);
        }

        /// <summary>
        /// Clears any read-only attribute left by OpenFile, deletes the file, then deletes its GUID
        /// directory. The directory delete is not recursive and runs even when the file was already
        /// gone. Only an IOException is caught; it is logged and returns false.
        /// </summary>
        protected bool CleanupFile(ManagedFile entry)
        {
            bool cleaned = false;

            try
            {
                if (entry.Exists)
                {
                    FileAttributes attr = File.GetAttributes(entry.FullPath);
                    if (attr.HasFlag(FileAttributes.ReadOnly))
                    {
                        File.SetAttributes(entry.FullPath, attr & ~FileAttributes.ReadOnly);
                    }
                    File.Delete(entry.FullPath);
                }
                Directory.Delete(entry.TempPath);

                cleaned = true;
            }
            catch (IOException e)
            {
                _log.Warn("Error closing file: " + entry.FullPath, e);
            }

            return cleaned;
        }

        /// <summary>
        /// Nothing is deleted here; the entry waits in _closed until CleanupFiles runs during
        /// Shutdown.
        /// </summary>
        public void CloseFile(ManagedFile entry)
        {
            _openfiles.Remove(entry.DocId);
            _closed.Add(entry);
        }
    }
}

/*
 * Describes one staged upload: a GUID-named directory under a base upload directory that holds a
 * copy of the document's file and an upload.xml manifest. Only the account, application and
 * document metadata are serialized. ReadManifest restores the base directory and GUID from the
 * directory's parent and name. WriteManifest creates the directory and must run before
 * SnapshotFile copies the file into it. ScanForPending rebuilds the pending set from disk and
 * keeps one upload per account and document.
 */
namespace Novell.Collaboration.Core.Files
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using log4net;
    using Novell.Collaboration.Model;

    [XmlRoot("upload")]
    public class PendingUpload
    {

        /// <summary>
        /// Name of the manifest inside each upload directory.
        /// </summary>
        public const string MANIFEST_FILE = "upload.xml";

        protected string _application;
        protected string _account;
        protected string _baseUploadDir;
        protected string _guid;
        protected UploadDocument _document;

        /// <summary>
        /// Instantiate an empty upload manifest/wrapper
        /// </summary>
        public PendingUpload()
        {
            // Used by XmlSerializer; the base directory is "." and the GUID is null until
            // ReadManifest fills them in.
            _baseUploadDir = ".";
        }

        /// <summary>
        /// Initialize a file upload with the given parameters.
        /// </summary>
        public PendingUpload(string application, string baseUploadDir, Provider provider, Document document)
        {
            // Each new upload gets its own GUID, so repeated uploads of the same document land in
            // separate directories; ScanForPending later resolves those collisions.
            _application = application;
            _account = provider.Account.Id;
            _document = new UploadDocument(document);
            _baseUploadDir = baseUploadDir;
            _guid = System.Guid.NewGuid().ToString();
        }

        #region Xml serialized fields

        #region Properties

        [XmlAttribute("account")]
        public string Account
        {
            get { return _account; }
            set { _account = value; }
        }
        [XmlAttribute("application")]
        public string Application
        {
            get { return _application; }
            set { _application = value; }
        }
        [XmlElement("document")]
        public UploadDocument Document
        {
            get { return _document; }
            set { _document = value; }
        }

        #endregion

        #endregion

        #region Xml ignored fields

        #region Properties

        [XmlIgnore]
        public string BaseUploadDir
        {
            get { return _baseUploadDir; }
            protected set { _baseUploadDir = value; }
        }
        /// <summary>
        /// For example, account "acct1" and document "42" give "acct1/42"; ScanForPending uses this
        /// as its dictionary key.
        /// </summary>
        public static string BuildKey(string accountId, string docId)
        {
            return string.Format("{0}/{1}", accountId, docId);
        }
        [XmlIgnore]
        public string Key
        {
            get { return BuildKey(Account, Document.Id); }
        }
        [XmlIgnore]
        public string Guid
        {
            get { return _guid; }
            protected set { _guid = value; }
        }
        [XmlIgnore]
        public string FileUploadDir
        {
            get { return Path.Combine(BaseUploadDir, Guid); }
        }
        [XmlIgnore]
        public string FilePath
        {
            // Path.GetFileName drops any directory part of the stored filename, so
            // "reports/q1.docx" is staged as q1.docx.
            get { return Path.Combine(FileUploadDir, Path.GetFileName(Document.Filename)); }
        }
        [XmlIgnore]
        public string ManifestPath
        {
            get { return Path.Combine(FileUploadDir, MANIFEST_FILE); }
        }
        [XmlIgnore]
        public DateTime LastModified
        {
            // Read from the staged file's write time; ScanForPending compares it to pick the newer
            // of two uploads.
            get { return File.GetLastWriteTime(FilePath); }
        }

        #endregion
        #endregion


        #region Local Methods

        /// <summary>
        /// The directory is deleted without recursion, so it must be empty once the two known files
        /// are gone.
        /// </summary>
        internal void Delete()
        {
            // We only write two files to this.
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
            if (File.Exists(ManifestPath))
            {
                File.Delete(ManifestPath);
            }

            if (Directory.Exists(FileUploadDir))
            {
                Directory.Delete(FileUploadDir);
            }
        }

        /// <summary>
        /// File.Copy without overwrite throws if FilePath already exists, or if FileUploadDir has
        /// not been created yet by WriteManifest.
        /// </summary>
        internal void SnapshotFile(string workingPath)
        {
            // store a snapshot of the file to your stage
            File.Copy(workingPath, FilePath);
        }

        internal void WriteManifest()
        {
            string fileUploadDir = FileUploadDir;
            string manifestPath = ManifestPath;

            if (!Directory.Exists(fileUploadDir))
            {
                Directory.CreateDirectory(fileUploadDir);
            }

            // FileMode.Create truncates an existing manifest, so rewriting it replaces the old
            // contents.
            using (Stream stream = new FileStream(manifestPath, FileMode.Create))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PendingUpload));
                serializer.Serialize(stream, this);
            }
        }

        internal static PendingUpload ReadManifest(string fileUploadDir)
        {
            DirectoryInfo stageDir = new DirectoryInfo(fileUploadDir);
            return ReadManifest(stageDir);
        }
        /// <summary>
        /// Returns null when the directory does not exist. A missing manifest surfaces as
        /// FileNotFoundException from File.OpenRead, which ScanForPending catches.
        /// </summary>
        internal static PendingUpload ReadManifest(DirectoryInfo dir)
        {
            PendingUpload result = null;

            if (dir.Exists)
            {
                string manifestPath = Path.Combine(dir.FullName, MANIFEST_FILE);

                using (Stream stream = File.OpenRead(manifestPath))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(PendingUpload));
                    result = (PendingUpload)serializer.Deserialize(stream);
                }

                if (result != null)
                {
                    result.BaseUploadDir = dir.Parent.FullName;
                    result.Guid = dir.Name;
                }
            }

            return result;
        }

        /// <summary>
        /// Scans the staging directory for pending uploads. Where uploads involving the same account/document exist, 
        /// only the most recently modified upload will be represented. The older upload(s) during these collisions will
        /// be deleted (with prejudice).
        /// </summary>
        protected static log4net.ILog _log = log4net.LogManager.GetLogger(typeof(UploadManager));
        /// <summary>
        /// Reads the manifest in each subdirectory. Unreadable manifests are logged and their
        /// directories left alone, as are uploads of other applications. Uploads whose staged file
        /// is missing are deleted. For the same key with A modified at 10:00 and B at 10:05, B is
        /// kept and A deleted in either scan order; on equal times the one scanned later wins.
        /// </summary>
        internal static Dictionary<string, PendingUpload> ScanForPending(string baseUploadDir, string application)
        {
            Dictionary<string, PendingUpload> pending = new Dictionary<string, PendingUpload>();

            DirectoryInfo baseStageDir = new DirectoryInfo(baseUploadDir);
            if (baseStageDir.Exists)
            {
                PendingUpload upload = null;
                foreach (DirectoryInfo dir in baseStageDir.GetDirectories())
                {
                    // Reset so that a failed read does not reuse the previous directory's upload.
                    upload = null;


                    try
                    {
                        upload = ReadManifest(dir);
                    }
                    catch (FileNotFoundException e)
                    {
                        // These are here because they probably still exist.
                        // If they don't have upload manifests, they aren't valid uploads.
                        _log.Warn("Upload directory, '" + dir.FullName + "' does not contain an upload manifest", e);
                    }
                    catch (Exception e)
                    {
                        _log.Error("Error reading upload manifest from directory: " + dir.FullName, e);
                    }
                    
                    if (upload != null && upload.Application == application)
                    {
                        if (File.Exists(upload.FilePath))
                        {
                            if (pending.ContainsKey(upload.Key))
                            {
                                PendingUpload other = pending[upload.Key];
                                if (other.LastModified > upload.LastModified)
                                {
                                    // drop this one. the other was newer
                                    upload.Delete();
                                }
                                else
                                {
                                    // drop the other one. this one is newer
                                    other.Delete();
                                    pending[upload.Key] = upload;                                    
                                }
                            }
                            else
                            {
                                pending.Add(upload.Key, upload);
                            }
                        }
                        else
                        {
                            // drop a bad upload. missing its file.
                            upload.Delete();
                        }
                    }
                }
            }

            return pending;
        }



        #endregion
    }
}

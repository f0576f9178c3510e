/*
 * Persists RecentActivity for each application as XML in AppFiles.Data. The file is named after
 * the lower-cased app name with an .mru extension, e.g. "Word" maps to word.mru. Load does not
 * fail on a missing or unreadable file: it logs the problem and returns an empty RecentActivity.
 * Store creates the data directory if needed, overwrites the file, and rethrows write errors after
 * logging them.
 */
namespace Novell.Collaboration.Core.Recent
{
	using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using log4net;
    using Novell.Collaboration.Core.Files;
    using Novell.Collaboration.Model;


	internal class AppDataRecentDocumentStore : RecentActivityStore
	{
        protected static ILog _log = LogManager.GetLogger(typeof(AppDataRecentDocumentStore));

		#region RecentDocumentStore Members

		public RecentActivity Load(string appName)
		{
            if (appName == null)
            {
                throw new ArgumentNullException("appName");
            }

            RecentActivity activity = null;
            // Lower-casing makes names that differ only in case share one file.
            string filename = string.Format("{0}.mru", appName.ToLower());
            string path = Path.Combine(AppFiles.Data, filename);
            try
            {
                // load all from file
                using (Stream stream = File.OpenRead(path))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(RecentActivity));
                    activity = (RecentActivity)serializer.Deserialize(stream);
                }
            }
            catch (FileNotFoundException)
            {
                // If the file doesn't exist, that's okay. We will get back an empty list.
                string msg = string.Format("{0} does not exist, returning empty list", filename);
                _log.Info(msg);
            }
            catch (Exception e)
            {
                string msg = string.Format("Failed to read recent activity storage file: {0}", path);
                _log.Error(msg, e);
            }

            // Covers a missing file, a file that failed to deserialize, and a deserializer result
            // of null.
            if (activity == null)
            {
                return new RecentActivity();
            }

            return activity;
        }

		public void Store(string appName, RecentActivity recent)
		{
            if (appName == null)
            {
                throw new ArgumentNullException("appName");
            }
            if (recent == null)
            {
                throw new ArgumentNullException("recent");
            }

            string filename = string.Format("{0}.mru", appName.ToLower());
            string path = Path.Combine(AppFiles.Data, filename);

            if (!Directory.Exists(AppFiles.Data))
            {
                Directory.CreateDirectory(AppFiles.Data);
            }

            try
            {
                // FileMode.Create truncates any existing file, so each Store fully replaces the
                // previous contents.
                using (Stream stream = new FileStream(path, FileMode.Create))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(RecentActivity));
                    serializer.Serialize(stream, recent);
                }
            }
            catch (Exception e)
            {
                string msg = string.Format("Error writing recent activity storage file: {0}", path);
                _log.Error(msg, e);
                throw e;
            }
		}

		#endregion
	}
}

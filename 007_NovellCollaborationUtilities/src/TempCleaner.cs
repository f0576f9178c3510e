/*
 * Deletes the files named on the command line, retrying failures, and removes each deleted file's
 * directory when that succeeds. Logging is configured from logging.config beside the executable,
 * if present, before the logger is fetched. Each pass tries every remaining file and keeps only
 * the failures for the next pass, up to ten passes. Files still left at the end are reported as a
 * warning.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Threading;
using log4net;
using log4net.Config;


namespace Novell.Collaboration.Utilities
{
    class TempCleaner
    {
        #region Private methods

		private static void Main(string[] args)
		{
			List<FileInfo> files = new List<FileInfo>();
			int retries = 10;
			int basesleepmillis = 1000;
			int extrasleepmillis = 2000;

			FileInfo thisAssemblyFile = new FileInfo(Assembly.GetExecutingAssembly().Location);
			FileInfo loggerSetup = new FileInfo(Path.Combine(thisAssemblyFile.Directory.FullName, "logging.config"));
			if (loggerSetup.Exists)
			{
				XmlConfigurator.Configure(loggerSetup);

			}
			_log = LogManager.GetLogger(typeof(TempCleaner));

			foreach (var arg in args)
			{
				try
				{
					var fileInfo = new FileInfo(arg);
					if (fileInfo.Exists)
					{
						files.Add(fileInfo);

					}
				}
				catch (Exception ex)
				{
					_log.Debug("Failed to build FileInfo for argument: " + arg, ex);
				}
			}
			while (files.Count > 0 && retries > 0)
			{
				var fileInfosToRetry = new List<FileInfo>();
				foreach (var fileInfo in files)
				{
					// A file that vanished since the last pass is dropped here, because it is
					// never added to the retry list.
					if (fileInfo.Exists)
					{
						//try to delete the file
						bool deletedFile = false;
						try
						{
							fileInfo.Delete();
							_log.Debug("Successfully deleted file: " + fileInfo.FullName);
							deletedFile = true;
						}
						catch (Exception ex)
						{
							_log.Debug("Failed to delete file: " + fileInfo.FullName, ex);
							fileInfosToRetry.Add(fileInfo);

						}
						if (deletedFile)
						{
							try
							{
								// Non-recursive delete fails unless the directory is now empty,
								// and that failure is only logged.
								fileInfo.Directory.Delete();
								_log.Debug("Successfully deleted directory: " + fileInfo.Directory.FullName);
							}
							catch (Exception ex)
							{
								_log.Debug("Failed to delete directory: " + fileInfo.Directory.FullName, ex);

							}

						}

					}
				}
				files = fileInfosToRetry;
				retries--;
				// Sleeps grow 1s, 3s, 5s and so on up to 19s, about 100 seconds over ten passes,
				// including after the last pass.
				Thread.Sleep(basesleepmillis);
				//increase sleep time with each iteration
				basesleepmillis = basesleepmillis + extrasleepmillis;

			}
			if (files.Count > 0)
			{
				_log.Warn(string.Format("Unable to clean {0} files", files.Count));
			}

		}
		#endregion
		#region Private data members

		private static ILog _log;
		#endregion
	}


}

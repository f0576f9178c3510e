using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Reflection;
using log4net;
using log4net.Config;

namespace Novell.Collaboration.OfficeAddin
{
	class Launcher
	{
		private static ILog _log;

		// data entries are Application Name, Process Name, Executable
		private class AppInfo
		{
			public readonly string Name;
			public readonly string Process;
			public readonly string Executable;

			public AppInfo(string name, string process, string exe)
			{
				Name = name;
				Process = process;
				Executable = exe;
			}
		}

		static int Main(string[] args)
		{
			int result = 0;

			//logger configuration
			FileInfo thisAssemblyFile = new FileInfo(Assembly.GetExecutingAssembly().Location);
			FileInfo configFile = new FileInfo(Path.Combine(thisAssemblyFile.Directory.FullName, @"logging.config"));

			if (configFile.Exists)
				XmlConfigurator.Configure( configFile );

			_log = LogManager.GetLogger( typeof( Launcher ) ); 
			
			//if there are no valid args, exit quietly and we are done
			if (0 == args.Length)
				return 0;
			//all valid params are case insensitive
			AppInfo appInfo = null;
			string appName = args[0].ToLower();
			if ("/word" == appName)
				appInfo = new AppInfo("Word", "winword", "winword.exe");
			else if ("/excel" == appName)
				appInfo = new AppInfo("Excel", "excel", "excel.exe");
			else if( "/powerpoint" == appName)
				appInfo = new AppInfo("PowerPoint", "powerpnt", "powerpnt.exe" );
				
			if (null == appInfo)
			{
				_log.Warn("Unspecified or unrecognized application parameter");
				return 1;
			}
				
			Process[] processesByName = Process.GetProcessesByName(appInfo.Process);
			//if the app is not already running, start it
			if (0 == processesByName.Length)
				Process.Start(appInfo.Executable);
			//start a pipe client and send the open command
			NamedPipeClientStream pipeClient = null;
			try
			{
				string pipeName = BuildPipeName(appInfo.Name);
				
				pipeClient = new NamedPipeClientStream(".", pipeName, PipeDirection.Out);
				// Waits up to IpcTimeoutMs (15000 by default) for the plug-in's pipe server, which
				// gives a just-started program time to load it. A timeout throws, and the catch
				// below logs it and returns 1.
				pipeClient.Connect(Properties.Settings.Default.IpcTimeoutMs);
				StreamWriter sw = new StreamWriter( pipeClient );
				// If no file argument follows the switch, args[1] throws and the same catch
				// returns 1.
				sw.Write("OPEN " + args[1]);
				// Closing flushes the writer, so the command is actually sent.
				sw.Close();
			}
			catch (Exception e)
			{
				_log.Warn("Error communicating with Add-In. Unable to launch file", e);
				result = 1;
			}

			return result;
		}
        
		private static string BuildPipeName( string appName )
		{
			// This must match the name the plug-in listens on. The user name keeps one channel per
			// user, e.g. "{user}.Novell.Collaboration.OfficeAddin.Excel"; a pipe name may not hold '/'.
			return String.Format( "{0}.Novell.Collaboration.OfficeAddin.{1}", Environment.UserName, appName );
		}
	}
}

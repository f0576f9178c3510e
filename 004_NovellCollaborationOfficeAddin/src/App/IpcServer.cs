/*
 * Listens on a per-user named pipe for commands from other processes and raises IpcOpenDocument
 * for each "open <path>" it receives. The constructor starts a background thread at once. For each
 * client, that thread makes a fresh pipe instance, waits for either a connection or the shutdown
 * event, reads the whole message, then closes the pipe and loops. Shutdown signals the event to
 * end the loop.
 */
using System;
using System.IO.Pipes;
using System.IO;
using System.Threading;
using log4net;

namespace Novell.Collaboration.OfficeAddin.App
{
	class IpcServer
	{
		public const int MAX_PIPE_INSTANCES = 4;

		protected static ILog _log = LogManager.GetLogger(typeof(IpcServer));

		protected string _appName;

		private Thread _thread;
		private ManualResetEvent _shutdown;

		public IpcServer(string appName)
		{
			_appName = appName;
			_shutdown = new ManualResetEvent(false);
			_thread = new Thread(IPCThreadStart);
			_thread.Start(this);
		}

		public string AppName { get { return _appName; } }
		/// <summary>
		/// For example "jsmith.Novell.Collaboration.OfficeAddin.Excel". The user name keeps
		/// different users' pipes apart; a pipe name may not hold '/'.
		/// </summary>
		public string PipeName { get { return string.Format(
			@"{0}.{1}.{2}", Environment.UserName, typeof(IpcServer).Assembly.GetName().Name, AppName
			); } }

		public event Action<string> IpcOpenDocument;

		public void Shutdown()
		{
			if (_thread != null)
			{
				_shutdown.Set();
				// Waits at most 100 ms, so the thread may still be finishing when this returns;
				// clearing _thread makes later calls do nothing.
				_thread.Join(100);
				_thread = null;
			}
		}

		private static void IPCThreadStart(object data)
		{
			IpcServer ipcs = data as IpcServer;
			if (ipcs != null)
				ipcs.DoIPC();
		}

		private void DoIPC()
		{
			string pipeName = PipeName;
			WaitHandle[] handles = new WaitHandle[2];
			handles[0] = _shutdown;
			int wr = 0;
			do
			{
				NamedPipeServerStream pipe = null;
				try
				{
					pipe = new NamedPipeServerStream(pipeName,
						PipeDirection.In, MAX_PIPE_INSTANCES, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
				}
				catch (Exception ex)
				{
					_log.Warn("Error creating pipe for IPC communication", ex);
					break;
				}

				try
				{
					var ar = pipe.BeginWaitForConnection(null, pipe);
					handles[1] = ar.AsyncWaitHandle;
					// Index 0 is the shutdown event and index 1 is the pending connection. The
					// do-while ends only when shutdown wins, or through the break when a pipe
					// cannot be created.
					wr = WaitHandle.WaitAny(handles);

					if (wr == 1) // pipe signaled
					{
						pipe.EndWaitForConnection(ar);
						ServiceIPC(pipe);
						ar.AsyncWaitHandle.Close();
					}
				}
				catch (Exception ex)
				{
					_log.Warn("Error on IPC thread", ex);
				}
				finally
				{
					// MSDN: You then must close the pipe by calling the NamedPipeClientStream.Close method
					// before attempting to reconnect to the pipe.
					pipe.Close();
				}
			} while (wr != 0);
		}

		private void ServiceIPC(NamedPipeServerStream pipe)
		{
			StreamReader sr = new StreamReader(pipe);
			// Reads until the client closes its end, so each connection carries one command.
			string buffer = sr.ReadToEnd();
			char[] splitter = new char[] { ' ' };
			// Split once only, so a path with spaces stays one part.
			string[] cmdParts = buffer.Split(splitter, 2);
			if (cmdParts.Length >= 1)
			{
				string cmd = cmdParts[0];
				if (cmd.ToLower() == "open")
				{
					ServiceIpcOpen(buffer, cmdParts);
				}
				else
				{
					_log.Warn("Unrecognized IPC command: \"" + buffer + "\"");
				}
			}
		}

		private void ServiceIpcOpen(string buffer, string[] parts)
		{
			// syntax is open <path string>
			if (parts.Length == 2)
			{
				// Copying the event to a local avoids calling null if the last handler
				// unsubscribes between the check and the call. Handlers run on the IPC thread, not
				// the UI thread.
				Action<string> act = IpcOpenDocument;
				if (act != null)
				{
					act(parts[1]);
				}
			}
			else
			{
				_log.Warn("Invalid parameters for IPC OPEN command: \"" + buffer + "\"");
			}
		}
	}
}

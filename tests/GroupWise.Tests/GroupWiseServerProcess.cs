/*
 * Writes the seed lines to a temp file and picks a port by letting the system assign one to a
 * listener that is stopped at once. It then starts the server under mono with that port and the
 * seed path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Novell.Collaboration.GroupWise.Tests
{
	/// <summary>
	/// Starts stubs/GroupWiseServer on a free loopback port with the given seed lines, and stops it.
	/// </summary>
	sealed class GroupWiseServerProcess : IDisposable
	{
		readonly Process _process;
		readonly string _seed = Path.GetTempFileName();

		public string Url { get; private set; }

		public GroupWiseServerProcess(params string[] seed)
		{
			File.WriteAllLines(_seed, seed);
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop();
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GroupWiseServer.exe");
			_process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} --seed \"{2}\"", exe, port, _seed))
			{
				UseShellExecute = false,
				RedirectStandardOutput = true
			});
			// The server's first output line must start with Listening; a null line means the
			// server exited before printing it.
			string line = _process.StandardOutput.ReadLine();
			if (line == null || !line.StartsWith("Listening"))
				throw new InvalidOperationException("GroupWiseServer did not start");
			Url = string.Format("http://127.0.0.1:{0}/", port);
		}

		public void Dispose()
		{
			if (!_process.HasExited)
				_process.Kill();
			// The seed file is deleted only after the process has exited.
			_process.WaitForExit();
			_process.Dispose();
			File.Delete(_seed);
		}
	}
}

/*
 * Runs the VibeServer executable under mono as a child process on a free loopback port, fed the
 * seed XML through a temp file, and gives tests its URL and a helper that opens a connected
 * Provider. The constructor registers the Vibe and Filr account types, picks the port, starts the
 * server and blocks until it reports that it is listening. Dispose stops the process and deletes
 * the seed file and the app temp directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Novell.Collaboration.Core.Accounts;
using Novell.Collaboration.Core.Files;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Vibe.Tests
{
	/// <summary>
	/// Starts stubs/VibeServer on a free loopback port with this seed, registers the Vibe and
	/// Filr account types as the add-in does, and stops the server afterwards.
	/// </summary>
	public class VibeServerFixture : IDisposable
	{
		/// <summary>
		/// Binders form a tree through parentId, and entries sit in binders through binderId.
		/// </summary>
		public const string Seed = @"<vibe>
  <user id='2' name='alice' title='Alice Smith' password='secret' email='alice@example.com' workspaceId='3' department='Sales'
        mobilePhone='555-0101' photo='alice.png' photoContent='iVBORw0KGgo=' />
  <user id='5' name='bob' title='Bob Jones' password='bobpw' email='bob@example.com' workspaceId='6' />
  <binder id='1' title='Workspaces' type='workspace' />
  <binder id='3' parentId='1' title='Alice Smith' type='workspace' />
  <binder id='4' parentId='3' title='Documents' type='folder' />
  <binder id='7' parentId='3' title='Reports' type='folder' />
  <binder id='6' parentId='1' title='Bob Jones' type='workspace' />
  <entry id='10' binderId='4' title='Budget' fileName='budget.xlsx' content='budget' creator='alice' />
  <entry id='11' binderId='4' title='Plan' fileName='plan.docx' content='the plan' creator='alice' description='quarterly plan' />
  <entry id='12' binderId='4' title='Notes' fileName='notes.txt' content='notes' creator='bob' />
  <entry id='13' binderId='7' title='Report' fileName='report.docx' content='report v1' creator='alice' />
  <entry id='14' binderId='7' title='Minutes' fileName='minutes.docx' content='minutes' creator='alice' />
  <entry id='15' binderId='7' title='Watched' fileName='watched.docx' content='watched' creator='alice' />
  <entry id='16' binderId='7' title='Locked' fileName='locked.docx' content='locked' creator='alice' />
</vibe>";

		readonly Process _server;
		/// <summary>
		/// GetTempFileName creates an empty file here; the constructor writes Seed into it and
		/// Dispose deletes it.
		/// </summary>
		readonly string _seedFile = Path.GetTempFileName();

		public string Url { get; private set; }

		public VibeServerFixture()
		{
			// The GUID suffix gives each fixture its own app name.
			AppFiles.AppName = "NovellCollaborationVibeTests." + Guid.NewGuid().ToString("N");
			// Checked first so that a second fixture in the same process does not register the
			// same type again.
			if (!AccountManager.IsRegistered(VibeAccount.TYPE.Id))
				AccountManager.Register(VibeAccount.TYPE);
			if (!AccountManager.IsRegistered(FilrAccount.TYPE.Id))
				AccountManager.Register(FilrAccount.TYPE);

			// Port 0 makes the OS choose a free port; the listener is stopped at once so the
			// server can bind that number.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			File.WriteAllText(_seedFile, Seed);

			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VibeServer.exe");
			// The executable and seed paths are quoted so that spaces in them survive as single
			// arguments.
			_server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", exe, port, _seedFile))
			{
				UseShellExecute = false,
				RedirectStandardOutput = true
			});
			// Waits for the server's first output line; end of output or any other text makes the
			// constructor throw.
			string line = _server.StandardOutput.ReadLine();
			if (line == null || !line.StartsWith("Listening"))
				throw new InvalidOperationException("VibeServer did not start: " + line);
			Url = string.Format("http://127.0.0.1:{0}", port);
		}

		public Provider Connect(string user = "alice", string password = "secret", string type = "Vibe")
		{
			// The default user and password are the first seeded user's credentials.
			return AccountManager.Create(type, null, Url, user, password, false).Connect();
		}

		public void Dispose()
		{
			// Kill throws InvalidOperationException if the process has already exited; it is
			// ignored so cleanup carries on.
			try { _server.Kill(); } catch (InvalidOperationException) { }
			_server.Dispose();
			File.Delete(_seedFile);
			if (Directory.Exists(AppFiles.Temp))
				Directory.Delete(AppFiles.Temp, true);
		}
	}
}

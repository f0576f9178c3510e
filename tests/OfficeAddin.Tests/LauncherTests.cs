/*
 * Runs the built launcher end to end against the OfficeHost program. The constructor fills a
 * random temporary folder with the launcher, its logging library, a config file and a copy of the
 * test process's own executable named winword, and Dispose stops the host and deletes that folder.
 * StartHost starts OfficeHost.exe under that copy and waits for its "ready" line. Command sends
 * one line to the host and collects its reply lines up to "ok". Launch runs the launcher under
 * mono with /word and a file, and WaitForActive polls "list" until that file is marked active.
 * These helpers share _host, so StartHost must run before Command or WaitForActive.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Novell.Collaboration.OfficeAddin.Tests
{
	/// <summary>
	/// The launcher's job end to end: the built Launcher sends OPEN to the add-in in the stand-in
	/// Word (examples/OfficeHost), which runs under a copy of the runtime named "winword" so that
	/// the launcher finds it by process name.
	/// </summary>
	public class LauncherTests : IDisposable
	{
		const string LAUNCHER = "Novell.Collaboration.OfficeAddin.Launcher.exe";
		/// <summary>
		/// Each test instance gets its own folder, which Dispose deletes together with everything
		/// in it.
		/// </summary>
		readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Process _host;

		public LauncherTests()
		{
			Directory.CreateDirectory(_dir);
			// MainModule is the executable running this test, so the host runs on the same
			// runtime, copied without an extension.
			File.Copy(Process.GetCurrentProcess().MainModule.FileName, Path.Combine(_dir, "winword"));
			// The launcher waits 2 s for the add-in's pipe instead of 15 s.
			foreach (string file in new[] { LAUNCHER, "log4net.dll" })
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(_dir, file));
			// The name is the launcher's exe name plus ".config", so the runtime loads it as the
			// launcher's config file. The section and setting names must match the launcher's
			// Properties.Settings for IpcTimeoutMs to be read.
			File.WriteAllText(Path.Combine(_dir, LAUNCHER + ".config"),
@"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <sectionGroup name=""applicationSettings"" type=""System.Configuration.ApplicationSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"">
      <section name=""Novell.Collaboration.OfficeAddin.Properties.Settings"" type=""System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"" />
    </sectionGroup>
  </configSections>
  <applicationSettings>
    <Novell.Collaboration.OfficeAddin.Properties.Settings>
      <setting name=""IpcTimeoutMs"" serializeAs=""String""><value>2000</value></setting>
    </Novell.Collaboration.OfficeAddin.Properties.Settings>
  </applicationSettings>
</configuration>");
		}

		public void Dispose()
		{
			// The host is stopped first, so the winword copy in _dir is no longer running when the
			// folder is deleted.
			StopHost();
			Directory.Delete(_dir, true);
		}

		void StartHost(string args = "")
		{
			// The program is the winword copy, and its first argument is the quoted OfficeHost.exe
			// path, followed by any extra arguments such as /safe.
			ProcessStartInfo info = new ProcessStartInfo(Path.Combine(_dir, "winword"),
				"\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OfficeHost.exe") + "\" " + args)
			{
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true
			};
			// Both variables point into _dir, so whatever the host keeps under them stays in the
			// test folder and is deleted with it.
			info.EnvironmentVariables["HOME"] = _dir;
			info.EnvironmentVariables["ADVAPI32_CREDENTIALS"] = Path.Combine(_dir, "credentials");
			_host = Process.Start(info);
			// Blocks until the host's first line arrives. If the host exits first, ReadLine gives
			// null and the StartsWith assertion fails.
			string line = _host.StandardOutput.ReadLine();
			Assert.StartsWith("ready", line);
		}

		void StopHost()
		{
			// Returns at once when no host is running. This lets a test stop the host itself
			// before Dispose calls this again.
			if (_host != null)
			{
				if (!_host.HasExited)
				{
					// The host is asked to quit through its input and is killed if it has not
					// exited within 10 s.
					_host.StandardInput.WriteLine("quit");
					if (!_host.WaitForExit(10000))
						_host.Kill();
				}
				_host.Dispose();
				// Cleared so that a later StartHost or Dispose sees no host.
				_host = null;
			}
		}

		/// <summary>The host's documents, the active one marked "* ".</summary>
		List<string> Command(string command)
		{
			_host.StandardInput.WriteLine(command);
			List<string> lines = new List<string>();
			string line;
			// The "ok" line ends the reply and is not returned; end of stream also ends it if the
			// host exits. For example, with plan and notes open and notes active, "list" gives "
			// plan" and "* notes".
			while ((line = _host.StandardOutput.ReadLine()) != null && line != "ok")
				lines.Add(line);
			return lines;
		}

		int Launch(string file)
		{
			// Each path is quoted, so a name with a space such as "project plan.docx" stays one
			// argument.
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(_dir, LAUNCHER) + "\" /word \"" + file + "\"")
			{
				UseShellExecute = false,
				WorkingDirectory = _dir
			};
			using (Process launcher = Process.Start(info))
			{
				// 20 s is well above the configured 2 s pipe wait, so a hung launcher fails the
				// test here.
				Assert.True(launcher.WaitForExit(20000));
				return launcher.ExitCode;
			}
		}

		List<string> WaitForActive(string file)
		{
			List<string> docs = null;
			// Polls up to 50 times, 100 ms apart (about 5 s), because the host may act on OPEN
			// after the launcher has exited. The last list is returned either way, so the
			// assertion shows what was seen.
			for (int i = 0; i < 50 && (docs == null || !docs.Contains("* " + file)); i++)
			{
				System.Threading.Thread.Sleep(100);
				docs = Command("list");
			}
			return docs;
		}

		[Fact]
		public void LauncherOpensThenActivatesTheFileInWordAndFailsWithoutTheAddin()
		{
			string plan = Path.Combine(_dir, "project plan.docx"), notes = Path.Combine(_dir, "notes.docx");
			File.WriteAllText(plan, "plan");
			File.WriteAllText(notes, "notes");
			StartHost();

			// The file is not open yet, so the launch opens it and it becomes the only document
			// and the active one.
			Assert.Equal(0, Launch(plan));
			Assert.Equal(new[] { "* " + plan }, WaitForActive(plan));

			// Opening notes through the host makes it active and leaves plan open but inactive.
			Assert.Equal(new[] { "  " + plan, "* " + notes }, Command("open " + notes));
			// Launching a file that is already open activates it again without adding a second
			// entry.
			Assert.Equal(0, Launch(plan));
			Assert.Equal(new[] { "* " + plan, "  " + notes }, WaitForActive(plan));

			StopHost();
			// Under /safe the launcher must exit with 1, and the host ends up with no documents.
			StartHost("/safe");
			Assert.Equal(1, Launch(plan));
			Assert.Empty(Command("list"));
		}
	}
}

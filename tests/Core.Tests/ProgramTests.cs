/*
 * Runs the program's executables under mono as child processes and checks their exit codes and
 * what TempCleaner leaves on disk.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Novell.Collaboration.Tests
{
	public class ProgramTests
	{
		static int Run(string exe, params string[] args)
		{
			// The exe is looked up in the working directory; the arguments are joined with single
			// spaces and not quoted, so each one must be free of spaces.
			var info = new ProcessStartInfo("mono", "\"" + Path.Combine(Directory.GetCurrentDirectory(), exe) + "\" " + string.Join(" ", args))
			{
				UseShellExecute = false
			};
			using (var process = Process.Start(info))
			{
				Assert.True(process.WaitForExit(60000));
				return process.ExitCode;
			}
		}

		[Fact]
		public void TempCleanerDeletesFilesThenTheirEmptyFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			string a = Path.Combine(dir, "a.docx"), b = Path.Combine(dir, "b.xlsx");
			File.WriteAllText(a, "a");
			File.WriteAllText(b, "b");

			// missing.pptx is never created, yet the exit code must still be 0.
			Assert.Equal(0, Run("TempCleaner.exe", a, b, Path.Combine(dir, "missing.pptx")));

			Assert.False(File.Exists(a));
			Assert.False(File.Exists(b));
			Assert.False(Directory.Exists(dir));
		}

		[Fact]
		public void LauncherExitsZeroWithoutArgumentsAndOneForAnUnknownSwitch()
		{
			Assert.Equal(0, Run("Novell.Collaboration.OfficeAddin.Launcher.exe"));
			Assert.Equal(1, Run("Novell.Collaboration.OfficeAddin.Launcher.exe", "/visio", "file.vsd"));
		}
	}
}

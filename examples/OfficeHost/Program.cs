// Example host: a stand-in Word, Excel or PowerPoint (by the name it runs under: winword.exe,
// excel.exe or powerpnt.exe) that creates the stand-in application from stubs/Office, hands it
// to the add-in's Connect as Office does, and lets a user open, edit, save and close documents
// from its console until "quit". "/safe" starts it without the add-in, as Office's safe mode.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;
using Extensibility;
using Microsoft.Office.Core;
using Novell.Collaboration.OfficeAddin;
using MsExcel = Microsoft.Office.Interop.Excel;
using MsPowerPoint = Microsoft.Office.Interop.PowerPoint;
using MsWord = Microsoft.Office.Interop.Word;

namespace OfficeHost
{
	/// <summary>
	/// Main runs the application on the dispatcher of its own STA thread, while a background thread
	/// reads console lines and queues each one to that dispatcher, so every call into the host and
	/// the add-in happens on one thread, in order.
	/// </summary>
	static class Program
	{
		const string HELP = "commands: open <file>, list, activate <file>, type <text>, save, saveas <file>, close, quit";

		[STAThread]
		static int Main(string[] args)
		{
			// The host is chosen by the executable's file name, lowercased and without its
			// extension: "EXCEL.EXE" gives "excel" and ExcelHost, "powerpnt" gives PowerPointHost,
			// and any other name gives WordHost.
			string name = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location).ToLowerInvariant();
			Host host = name == "excel" ? new ExcelHost() : name == "powerpnt" ? (Host)new PowerPointHost() : new WordHost();
			// "/safe" is matched case-insensitively anywhere among the arguments; like every other
			// argument starting with "/", it is never opened as a file below.
			bool safe = args.Any(a => a.ToLowerInvariant() == "/safe");

			// The application's thread runs a dispatcher, as Office's runs a message loop; the
			// console's lines are handed to it one at a time.
			Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
			// PushFrame keeps the dispatcher running until the quit callback sets Continue to
			// false on this frame.
			DispatcherFrame frame = new DispatcherFrame();
			Connect addin = safe ? null : new Connect();
			// This startup work only runs once PushFrame starts the dispatcher, so it always comes
			// before any console command.
			dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
			{
				try
				{
					if (addin != null)
					{
						Array custom = new object[0];
						// The add-in gets the ext_cm_Startup mode and an empty custom array, then
						// OnStartupComplete, in that order.
						addin.OnConnection(host.Application, ext_ConnectMode.ext_cm_Startup, null, ref custom);
						addin.OnStartupComplete(ref custom);
					}
				}
				catch (Exception e)
				{
					// Office disables an add-in that fails to load and goes on without it.
					Console.Error.WriteLine("The add-in failed to load: " + e);
					// With addin null, the task panes are skipped, the ready line reports safe
					// mode and Quit skips the shutdown calls.
					addin = null;
				}
				try
				{
					if (addin != null)
						addin.CTPFactoryAvailable(new CTPFactory());
				}
				catch (Exception e)
				{
					// Where WPF can't load (Mono), the add-in goes on without task panes.
					Console.Error.WriteLine("The add-in's task panes failed: " + e.Message);
				}
				// Files named on the command line are opened only after the add-in has connected.
				foreach (string file in args.Where(a => !a.StartsWith("/")))
					host.Open(file);
				Console.WriteLine("ready: " + host.Name + (addin == null ? " (safe mode)" : "") + "; " + HELP);
			}));

			Thread input = new Thread(() =>
			{
				string line;
				// Reading stops at end of input or at a trimmed line that is exactly "quit"
				// (case-sensitive); either way, Quit is then queued.
				while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
				{
					// Each line gets its own event and the reader waits on it, so the next line is
					// read only after this command has run and printed its output.
					ManualResetEvent done = new ManualResetEvent(false);
					string command = line.Trim();
					dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
					{
						try { Run(host, command); }
						catch (Exception e) { Console.WriteLine("error: " + e.Message); }
						// The event is set after the catch, so a command that throws still
						// releases the reader thread.
						done.Set();
					}));
					done.WaitOne();
				}
				// Quit runs on the dispatcher thread like every command, and ending the frame lets
				// PushFrame return so Main exits with 0.
				dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
				{
					Quit(host, addin);
					frame.Continue = false;
				}));
			});
			// As a background thread, the reader cannot keep the process alive while it is blocked
			// in ReadLine after Main returns.
			input.IsBackground = true;
			input.Start();

			Dispatcher.PushFrame(frame);
			return 0;
		}

		static void Run(Host host, string command)
		{
			// The verb is the text before the first space, lowercased, and the argument is the
			// rest, trimmed: "SaveAs  a.docx" gives "saveas" and "a.docx". An empty line gives
			// verb "" and returns without output.
			string verb = command.Split(' ')[0].ToLowerInvariant();
			string arg = command.Length > verb.Length ? command.Substring(verb.Length).Trim() : "";
			switch (verb)
			{
				case "": return;
				case "open": host.Open(arg); break;
				// Documents are matched by FullName, so the argument is first made absolute
				// against the current directory. If no document matches, First throws, and the
				// caller prints the exception as an error.
				case "activate": host.Activate(Path.GetFullPath(arg)); break;
				case "type": host.Type(arg); break;
				case "save": host.Save(); break;
				case "saveas": host.SaveAs(arg); break;
				case "close": host.Close(); break;
				case "list": break;
				// An unknown verb prints the help and returns before the listing and "ok".
				default: Console.WriteLine(HELP); return;
			}
			// After each known command, every open document is listed, with "* " marking the
			// active one.
			foreach (string doc in host.Documents)
				Console.WriteLine((doc == host.Active ? "* " : "  ") + doc);
			Console.WriteLine("ok");
		}

		/// <summary>Office closes what is open on quit, then unloads its add-ins.</summary>
		static void Quit(Host host, Connect addin)
		{
			// Close is tried at most as many times as there were documents at the start and stops
			// once nothing is active, so the loop ends even if a Close leaves its document open.
			for (int i = host.Documents.Count(); i > 0 && host.Active != null; i--)
				host.Close();
			if (addin != null)
			{
				Array custom = new object[0];
				addin.OnBeginShutdown(ref custom);
				addin.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
			}
			Console.WriteLine("bye");
		}
	}

	/// <summary>What the console does with each stand-in application.</summary>
	abstract class Host
	{
		public abstract object Application { get; }
		public abstract string Name { get; }
		public abstract IEnumerable<string> Documents { get; }
		public abstract string Active { get; }
		public abstract void Open(string path);
		public abstract void Activate(string path);
		public abstract void Type(string text);
		public abstract void Save();
		public abstract void SaveAs(string path);
		public abstract void Close();
	}

	class WordHost : Host
	{
		readonly MsWord.Application _app = new MsWord.Application();
		/// <summary>
		/// Word's interop methods take their optional parameters by ref, so Type.Missing is kept in
		/// object variables that can be passed that way.
		/// </summary>
		object _missing = System.Type.Missing;

		public override object Application { get { return _app; } }
		public override string Name { get { return _app.Name; } }
		public override IEnumerable<string> Documents { get { return _app.Documents.Cast<MsWord.Document>().Select(d => d.FullName); } }
		/// <summary>
		/// The document count is checked before ActiveDocument is read. Null means no document is
		/// open, and both the listing in Run and the loop in Quit rely on that.
		/// </summary>
		public override string Active { get { return _app.Documents.Count > 0 ? _app.ActiveDocument.FullName : null; } }

		public override void Open(string path)
		{
			object file = path, m = _missing;
			_app.Documents.Open(ref file, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m);
		}

		public override void Activate(string path)
		{
			// A Word document is activated through its ActiveWindow, and First throws when no
			// document has that path.
			_app.Documents.Cast<MsWord.Document>().First(d => d.FullName == path).ActiveWindow.Activate();
		}

		public override void Type(string text) { _app.ActiveDocument.TypeText(text); }
		public override void Save() { _app.ActiveDocument.Save(); }

		public override void SaveAs(string path)
		{
			object file = path, m = _missing;
			_app.ActiveDocument.SaveAs(ref file, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m);
		}

		public override void Close()
		{
			object m = _missing;
			_app.ActiveDocument.Close(ref m, ref m, ref m);
		}
	}

	class ExcelHost : Host
	{
		readonly MsExcel.Application _app = new MsExcel.Application();
		/// <summary>
		/// Excel's optional parameters are passed by value, so one Type.Missing field serves every
		/// call.
		/// </summary>
		readonly object m = System.Type.Missing;

		public override object Application { get { return _app; } }
		public override string Name { get { return _app.Name; } }
		public override IEnumerable<string> Documents { get { return _app.Workbooks.Cast<MsExcel.Workbook>().Select(w => w.FullName); } }
		public override string Active { get { return _app.ActiveWorkbook == null ? null : _app.ActiveWorkbook.FullName; } }

		public override void Open(string path)
		{
			_app.Workbooks.Open(path, m, m, m, m, m, m, m, m, m, m, m, m, m, m);
		}

		public override void Activate(string path)
		{
			_app.Workbooks.Cast<MsExcel.Workbook>().First(w => w.FullName == path).Activate();
		}

		public override void Type(string text) { _app.ActiveWorkbook.TypeText(text); }
		public override void Save() { _app.ActiveWorkbook.Save(); }
		/// <summary>
		/// Every optional parameter is Missing except AccessMode, which is given explicitly as
		/// xlNoChange.
		/// </summary>
		public override void SaveAs(string path) { _app.ActiveWorkbook.SaveAs(path, m, m, m, m, m, MsExcel.XlSaveAsAccessMode.xlNoChange, m, m, m, m, m); }
		public override void Close() { _app.ActiveWorkbook.Close(m, m, m); }
	}

	class PowerPointHost : Host
	{
		readonly MsPowerPoint.Application _app = new MsPowerPoint.Application();

		public override object Application { get { return _app; } }
		public override string Name { get { return _app.Name; } }
		public override IEnumerable<string> Documents { get { return _app.Presentations.Cast<MsPowerPoint.Presentation>().Select(p => p.FullName); } }
		public override string Active { get { return _app.ActivePresentation == null ? null : _app.ActivePresentation.FullName; } }

		public override void Open(string path)
		{
			// The arguments are FileName, ReadOnly false, Untitled false and WithWindow true, so
			// the presentation opens editable in a window.
			_app.Presentations.Open(path, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
		}

		public override void Activate(string path)
		{
			// PowerPoint is activated through its document windows, matching each window's
			// presentation path; First throws if none matches.
			_app.Windows.Cast<MsPowerPoint.DocumentWindow>().First(w => w.Presentation.FullName == path).Activate();
		}

		public override void Type(string text) { _app.ActivePresentation.TypeText(text); }
		public override void Save() { _app.ActivePresentation.Save(); }
		/// <summary>
		/// Always saves in the Open XML presentation format, whatever extension the given path has.
		/// </summary>
		public override void SaveAs(string path) { _app.ActivePresentation.SaveAs(path, MsPowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLPresentation); }
		public override void Close() { _app.ActivePresentation.Close(); }
	}
}

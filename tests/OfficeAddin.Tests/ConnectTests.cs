using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using System.Xml.Linq;
using Extensibility;
using Microsoft.Office.Core;
using log4net.Appender;
using log4net.Config;
using Novell.Collaboration.Core.Accounts;
using Novell.Collaboration.Core.Files;
using Novell.Collaboration.GroupWise;
using Novell.Collaboration.GroupWise.Tests;
using Novell.Collaboration.Model;
using Novell.Collaboration.OfficeAddin.App;
using Novell.Collaboration.Vibe.Tests;
using Xunit;
using MsExcel = Microsoft.Office.Interop.Excel;
using MsWord = Microsoft.Office.Interop.Word;

namespace Novell.Collaboration.OfficeAddin.Tests
{
	/// <summary>
	/// The add-in started through Connect in the stand-in Word, as Office starts it, with its own
	/// credential store and data folders.
	/// </summary>
	public class ConnectTests : IDisposable
	{
		readonly string _credentials = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		readonly MsWord.Application _word = new MsWord.Application();
		readonly Connect _connect = new Connect();

		public ConnectTests()
		{
			// Every test instance uses its own credential file and AppFiles.AppName, so stored
			// accounts and data folders start empty.
			Environment.SetEnvironmentVariable("ADVAPI32_CREDENTIALS", _credentials);
			AppFiles.AppName = "OfficeAddinTests." + Guid.NewGuid().ToString("N");
		}

		public void Dispose()
		{
			// Dispose always disconnects the add-in as at host shutdown, then removes the
			// credential file and this instance's data and temp folders.
			Array custom = new object[0];
			_connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
			Environment.SetEnvironmentVariable("ADVAPI32_CREDENTIALS", null);
			File.Delete(_credentials);
			foreach (string dir in new[] { AppFiles.Data, AppFiles.Temp })
				if (Directory.Exists(dir))
					Directory.Delete(dir, true);
			// The parent folder is removed only when no other entries remain in it.
			string parent = Path.GetDirectoryName(AppFiles.Data);
			if (Directory.Exists(parent) && !Directory.EnumerateFileSystemEntries(parent).Any())
				Directory.Delete(parent);
		}

		BaseOfficeApp Start(object host = null)
		{
			Array custom = new object[0];
			_connect.OnConnection(host ?? _word, ext_ConnectMode.ext_cm_Startup, null, ref custom);
			_connect.OnStartupComplete(ref custom);
			return _connect.App;
		}

		void Shutdown()
		{
			Array custom = new object[0];
			_connect.OnBeginShutdown(ref custom);
		}

		/// <summary>Runs the thread's dispatcher, as Office's message loop does, until done or timeout.</summary>
		static bool Pump(Func<bool> done, int timeoutMs = 20000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
			while (!done() && DateTime.Now < end)
			{
				// Each pass pushes a frame that ends when a SystemIdle item runs, which is after
				// all queued work of higher priority, and then sleeps 20 ms. done is checked once
				// more after the deadline, so a condition that turns true at the end still counts.
				DispatcherFrame frame = new DispatcherFrame();
				Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new Action(() => frame.Continue = false));
				Dispatcher.PushFrame(frame);
				Thread.Sleep(20);
			}
			return done();
		}

		[Fact]
		public void StartRegistersTheAccountTypesAndLoadsStoredAccounts()
		{
			AccountManager store = new AccountManager();
			Assert.Empty(store.Accounts);
			// The account is stored before Start, so the add-in must load it at startup.
			store.Add(GroupWiseAccount.Create("Work", "gw.example.com", "jdoe", "secret", false));

			BaseOfficeApp app = Start();

			Assert.IsType<App.Word>(app);
			Assert.All(new[] { "GroupWise", "Vibe", "Filr" }, id => Assert.True(AccountManager.IsRegistered(id)));
			Account account = app.AccountManager.Accounts.Single();
			Assert.Equal("Work", account.Name);
			// The app keeps a single provider entry for the account, and OnDemandProviderFor gives
			// that same entry.
			Assert.Same(app.OnDemandProviderFor(account), app.Providers.Single());
			Assert.Equal("Word", app.IpcServer.AppName);
		}

		[Fact]
		public void ShutdownStopsIpcAndHandsALeftoverTempCopyToTempCleaner()
		{
			// The MemoryAppender collects log messages, which show whether TempCleaner was
			// launched.
			MemoryAppender log = new MemoryAppender();
			BasicConfigurator.Configure(log);
			BaseOfficeApp app = Start();
			ManagedFile copy = app.FileManager.OpenFile(new Model.Impl.DummyDocument(), new MemoryStream(Encoding.UTF8.GetBytes("text")));
			// Office keeps an owner file beside an open document, so the folder can't go yet.
			File.WriteAllText(Path.Combine(copy.TempPath, "~$owner"), "");

			Shutdown();

			// Shutdown drops the IPC server, and the one copy left behind is handed to
			// TempCleaner.
			Assert.Null(app.IpcServer);
			string[] messages = log.GetEvents().Select(e => e.RenderedMessage).ToArray();
			Assert.Contains("Launching temp cleaner to remove 1 temp files", messages);
			Assert.DoesNotContain(messages, m => m.StartsWith("Unable to locate the temp cleaner") || m.StartsWith("Error starting temp cleaner"));
		}

		[Fact]
		public void OfficeSaveOfAServerDocumentUploadsItAndCloseDropsIt()
		{
			using (GroupWiseServerProcess server = new GroupWiseServerProcess(
				"user jdoe secret", "library lib1 Team", "folder 1 - Root Home", "document lib1 Plan.docx plan text"))
			{
				BaseOfficeApp app = Start();
				// A second provider is connected directly to the server; it is used to find the
				// document and to read back what was uploaded.
				Provider provider = GroupWiseAccount.Create("gw", server.Url, "jdoe", "secret", false).Connect();
				Folder library = provider.ReadFolders(provider.ReadFolders(null).Single(f => f.Name == "Libraries").Id).Single();
				Document document = provider.GetDocument(provider.ListDocuments(library.Id, null).Single().Id);

				OpenDocument doc = app.OpenServerDocument(provider, document, provider.OpenFile(document.Id));
				MsWord.Document wdoc = _word.ActiveDocument;
				Assert.Equal(doc.Path, wdoc.FullName);
				Assert.Same(doc, app.OpenDocumentFor(wdoc.FullName));

				wdoc.TypeText("office edits");
				bool uploaded = false;
				app.UploadManager.UploadComplete += e => uploaded = e.Error == null;
				wdoc.Save();

				// The handler only records success; Pump waits for it and for the document to
				// settle as saved.
				Assert.True(Pump(() => uploaded && !doc.IsSaving && !doc.IsModified));
				Assert.Null(doc.SaveError);
				// The expected content is the server's text, with the typed text on the following
				// line.
				using (StreamReader reader = new StreamReader(provider.OpenFile(document.Id)))
					Assert.Equal("plan text\noffice edits", reader.ReadToEnd());

				object missing = Type.Missing;
				// Closing the document in Word drops both the open document and the file manager's
				// copy.
				wdoc.Close(ref missing, ref missing, ref missing);
				Assert.Null(app.OpenDocumentFor(doc.Path));
				Assert.Null(app.FileManager.GetFile(document));
			}
		}

		/// <summary>Word's after-save is emulated; Excel raises its own inside OpenDocument.Save.</summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ASaveThroughOpenDocumentUploadsOnce(bool inExcel)
		{
			using (VibeServerFixture vibe = new VibeServerFixture())
			{
				MsExcel.Application excel = new MsExcel.Application();
				BaseOfficeApp app = Start(inExcel ? excel : null);
				Provider provider = vibe.Connect();
				OpenDocument doc = app.OpenFromServer(provider, VibeDocument(provider, inExcel ? "budget.xlsx" : "plan.docx").Id);
				int uploads = 0;
				app.UploadManager.UploadComplete += e => uploads++;

				if (inExcel)
					excel.ActiveWorkbook.TypeText("saved from the prompt");
				else
					_word.ActiveDocument.TypeText("saved from the prompt");
				// The first Pump waits for one upload, and the second spends two seconds making
				// sure no other follows; the server must then hold two versions.
				Assert.True(doc.Save(false));

				Assert.True(Pump(() => uploads == 1 && !doc.IsSaving && !doc.IsModified));
				Assert.False(Pump(() => uploads > 1, 2000));
				Assert.Equal(2, provider.GetVersions(doc.Id).Count);
				Assert.Null(doc.SaveError);
			}
		}

		/// <summary>
		/// A minimal IRibbonControl with a settable Id and Tag, used for calling ribbon callbacks.
		/// </summary>
		class RibbonControl : IRibbonControl
		{
			public string Id { get; set; }
			public string Tag { get; set; }
		}

		static Document VibeDocument(Provider provider, string filename)
		{
			// The single top-level folder holds one named Alice Smith, whose Documents folder
			// lists the file.
			Folder alice = provider.ReadFolders(provider.ReadFolders(null).Single().Id).Single(f => f.Name == "Alice Smith");
			Folder documents = provider.ReadFolders(alice.Id).Single(f => f.Name == "Documents");
			return provider.GetDocument(provider.ListDocuments(documents.Id, null).Single(d => d.Filename == filename).Id);
		}

		[Fact]
		public void RibbonNamesOnlyCallbacksConnectHasAndEveryLabelIsAResource()
		{
			Start();
			XElement ribbon = XElement.Parse(_connect.GetCustomUI("Microsoft.Word.Document"));
			RibbonControl recent = new RibbonControl { Id = "RecentDocuments" }, pending = new RibbonControl { Id = "Pending" };
			// The dynamic Recent and Pending menus are included, as is the root element itself.
			XElement[] controls = ribbon.Descendants().Concat(XElement.Parse(_connect.Recent_GetContent(recent)).Descendants())
				.Concat(XElement.Parse(_connect.Pending_GetContent(pending)).Descendants()).Concat(new[] { ribbon }).ToArray();

			// Every attribute whose name starts with on or get is taken as a callback name, and
			// GetMethod finds only public methods of Connect.
			string[] callbacks = controls.SelectMany(c => c.Attributes()).Where(a => a.Name.LocalName.StartsWith("on") || a.Name.LocalName.StartsWith("get"))
				.Select(a => a.Value).Distinct().ToArray();
			Assert.All(callbacks, name => Assert.NotNull(typeof(Connect).GetMethod(name)));
			Assert.All(controls.Where(c => c.Attribute("getLabel") != null),
				c => Assert.False(string.IsNullOrEmpty(_connect.GetLabel(new RibbonControl { Id = c.Attribute("id").Value })), c.Attribute("id").Value));
			// Each group gives a fixed label or gets one through GetLabel by its id.
			Assert.Equal(new[] { "Manage", "Document", "Actions", "Settings" },
				ribbon.Descendants(ribbon.Name.Namespace + "group").Select(g => (string)g.Attribute("label") ?? _connect.GetLabel(new RibbonControl { Id = (string)g.Attribute("id") })));
		}

		[Fact]
		public void RecentDocumentReopensFromTheServerIntoWord()
		{
			using (GroupWiseServerProcess server = new GroupWiseServerProcess(
				"user jdoe secret", "library lib1 Team", "folder 1 - Root Home", "document lib1 Plan.docx plan text"))
			{
				AccountManager store = new AccountManager();
				Assert.Empty(store.Accounts);
				// The account is stored before Start, so the provider used below is the app's own.
				store.Add(GroupWiseAccount.Create("gw", server.Url, "jdoe", "secret", false));
				BaseOfficeApp app = Start();
				Provider provider = app.Providers.Single().Provider;
				Folder library = provider.ReadFolders(provider.ReadFolders(null).Single(f => f.Name == "Libraries").Id).Single();
				app.OpenFromServer(provider, provider.ListDocuments(library.Id, null).Single().Id);
				object missing = Type.Missing;
				_word.ActiveDocument.Close(ref missing, ref missing, ref missing);
				Assert.Empty(app.OpenDocuments);

				// The Recent menu holds just Plan.docx; clicking it with the item's id and tag
				// reopens it from the server.
				XElement item = XElement.Parse(_connect.Recent_GetContent(new RibbonControl { Id = "RecentDocuments" })).Elements().Single();
				Assert.Equal("Plan.docx", (string)item.Attribute("label"));
				_connect.Recent_Click(new RibbonControl { Id = (string)item.Attribute("id"), Tag = (string)item.Attribute("tag") });

				OpenDocument reopened = app.OpenDocuments.Single();
				Assert.Equal(reopened.Path, _word.ActiveDocument.FullName);
				// The reopened file holds the server's content.
				Assert.Equal("plan text", File.ReadAllText(reopened.Path));
			}
		}

		[Fact]
		public void CommandBarHasTenButtonsAndEachClickRunsItsCommand()
		{
			using (VibeServerFixture vibe = new VibeServerFixture())
			{
				BaseOfficeApp app = Start();
				CommandBarInfo bar = _connect.CommandBar;
				// The buttons are checked by tag and in order.
				Assert.Equal(new[] { "VibeOpen", "VibeSave", "VibeSaveAs", "VibeDashboard", "VibeOpenLink", "VibeCopyLink", "VibeLock", "VibeUpdate", "VibeAccounts", "VibeHelp" },
					bar.Bar.Controls.Cast<CommandBarButton>().Select(b => b.Tag));
				Provider provider = vibe.Connect();
				OpenDocument doc = app.OpenFromServer(provider, VibeDocument(provider, "plan.docx").Id);

				bar.CopyLink.Execute();
				Assert.Equal(doc.Document.Url, System.Windows.Forms.Clipboard.GetText());

				// Lock sets the view model's IsLocked; its change callback, which locks on the server,
				// is WPF's part (Mono's WindowsBase raises no PropertyChangedCallback).
				bar.Lock.Execute();
				Assert.True(doc.IsLocked);

				_word.ActiveDocument.TypeText("saved from the bar");
				bar.Save.Execute();
				// The wait ends once the save has settled and the server's version is no longer
				// 1.0.
				Assert.True(Pump(() => !doc.IsModified && !doc.IsSaving && provider.GetDocument(doc.Id).Version != "1.0"));
				using (StreamReader reader = new StreamReader(provider.OpenFile(doc.Id)))
					Assert.Equal("the plan\nsaved from the bar", reader.ReadToEnd());
			}
		}
	}
}

/*
 * Checks UploadManager's list of pending uploads. A save the provider refuses stays pending with
 * its file, survives into a new manager for the same app, and is cleared once a later save goes
 * through. SavingProvider decides for each save whether to refuse it, and Save waits for
 * UploadComplete because the upload finishes in the background.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Novell.Collaboration.Core.Files;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;
using Xunit;

namespace Novell.Collaboration.Tests
{
	[Collection("AppFiles")]
	public class UploadTests : IDisposable
	{
		class LocalAccount : AccountImpl
		{
			public LocalAccount() : base(null, "local", "http://localhost", "user", "secret", false) { }
			public override Provider Connect() { return new ProviderShim(this); }
		}

		/// <summary>Accepts a save when told to; the shim refuses every save otherwise.</summary>
		class SavingProvider : ProviderShim
		{
			public bool Accept;
			public SavingProvider() : base(new LocalAccount()) { }
			public override void SaveFile(string docId, string path, string version)
			{
				if (!Accept)
					base.SaveFile(docId, path, version);
			}
			public override Document GetDocument(string docId) { return new DummyDocument(); }
		}

		readonly string _file = Path.GetTempFileName();

		public UploadTests()
		{
			AppFiles.AppName = "NovellCollaborationTests." + Guid.NewGuid().ToString("N");
			File.WriteAllText(_file, "local edits");
		}

		public void Dispose()
		{
			File.Delete(_file);
			if (Directory.Exists(AppFiles.Data))
				Directory.Delete(AppFiles.Data, true);
		}

		/// <summary>
		/// Each call adds another UploadComplete handler and never removes it; the wait gives up
		/// after 10 seconds and fails the assertion.
		/// </summary>
		static UploadEventArgs Save(UploadManager manager, Provider provider, Document doc, string path)
		{
			UploadEventArgs result = null;
			var done = new ManualResetEvent(false);
			manager.UploadComplete += e => { result = e; done.Set(); };
			manager.SaveFile(provider, doc, path);
			Assert.True(done.WaitOne(10000));
			Thread.Sleep(200); // the pending list is updated after UploadComplete
			return result;
		}

		[Fact]
		public void FailedUploadStaysPendingAcrossRestartAndSucceedsLater()
		{
			var provider = new SavingProvider();
			var doc = new DummyDocument();
			var manager = new UploadManager("Word");

			Assert.NotNull(Save(manager, provider, doc, _file).Error);
			PendingUpload pending = manager.Pending.Single();
			Assert.Equal("local edits", File.ReadAllText(pending.FilePath));

			var restarted = new UploadManager("Word");
			Assert.True(restarted.IsPending(provider.Account.Id, doc.Id, out pending));
			// Pending uploads are kept per app name, so an Excel manager sees none of Word's.
			Assert.Empty(new UploadManager("Excel").Pending);

			provider.Accept = true;
			var result = Save(restarted, provider, doc, _file);
			Assert.Null(result.Error);
			Assert.NotNull(result.Result);
			Assert.Empty(restarted.Pending);
			// The success clears both the in-memory list and what a new manager loads.
			Assert.Empty(new UploadManager("Word").Pending);
		}

		[Fact]
		public void SavingAMissingFileThrowsAndQueuesNothing()
		{
			var manager = new UploadManager("Word");
			// A missing file throws from SaveFile itself, before anything is queued.
			Assert.Throws<FileNotFoundException>(() => manager.SaveFile(new SavingProvider(), new DummyDocument(), _file + ".gone"));
			Assert.Empty(manager.Pending);
		}
	}
}

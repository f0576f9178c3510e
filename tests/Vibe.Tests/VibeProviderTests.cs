/*
 * Exercises the Vibe provider against a server from VibeServerFixture, which all tests in the
 * class share. Each test gets a provider connected as alice and a temporary file, which Dispose
 * deletes. FolderId walks from the single root through a named workspace to a named folder. Doc
 * finds a file by name in alice's workspace and fetches the full document. Tests that change data
 * use different files or names, such as locked.docx, report.docx, minutes.docx or forecast.docx,
 * so their changes do not meet on the shared server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Novell.Collaboration.Core.Accounts;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Exceptions;
using Novell.Collaboration.Model.Impl;
using Xunit;

namespace Novell.Collaboration.Vibe.Tests
{
	public class VibeProviderTests : IClassFixture<VibeServerFixture>, IDisposable
	{
		readonly VibeServerFixture _server;
		readonly Provider _alice;
		/// <summary>
		/// GetTempFileName creates an empty file; tests write the content to upload into it.
		/// </summary>
		readonly string _file = Path.GetTempFileName();

		public VibeProviderTests(VibeServerFixture server)
		{
			_server = server;
			// Connect with no arguments gives a provider logged in as alice, which
			// ReadsAUserWithPhoto checks through User.Id.
			_alice = server.Connect();
		}

		public void Dispose()
		{
			File.Delete(_file);
		}

		string FolderId(string workspace, string folder)
		{
			// Each level is matched by name with Single, so a missing or repeated name fails the
			// calling test here.
			var root = _alice.ReadFolders(null).Single();
			var ws = _alice.ReadFolders(root.Id).Single(f => f.Name == workspace);
			return _alice.ReadFolders(ws.Id).Single(f => f.Name == folder).Id;
		}

		Document Doc(Provider provider, string folder, string filename)
		{
			// Looks only in alice's workspace. The listing returns brief items, so GetDocument
			// fetches the full document by id.
			var brief = provider.ListDocuments(FolderId("Alice Smith", folder), null).Single(d => d.Filename == filename);
			return provider.GetDocument(brief.Id);
		}

		static string Read(Stream stream)
		{
			// Disposing the reader also closes the stream the provider returned.
			using (var reader = new StreamReader(stream))
				return reader.ReadToEnd();
		}

		[Fact]
		public void ValidateAcceptsGoodCredentialsAndRefusesABadPassword()
		{
			// Validate returns normally for good credentials. The type name selects the account
			// type, and bob's Filr account works against the same URL.
			AccountManager.Validate("Vibe", _server.Url, "alice", "secret", false);
			AccountManager.Validate("Filr", _server.Url, "bob", "bobpw", false);
			Assert.Throws<InvalidCredentialsException>(() => AccountManager.Validate("Vibe", _server.Url, "alice", "wrong", false));
			// The lambda covers both Connect and OpenFile, so the exception may come from either
			// call.
			Assert.Throws<InvalidCredentialsException>(() => _server.Connect("alice", "wrong").OpenFile("11:f11"));
		}

		[Fact]
		public void BrowsesFromTheRootWorkspace()
		{
			var root = _alice.ReadFolders(null).Single();
			Assert.Equal("Vibe Everywhere", root.Name);
			var workspaces = _alice.ReadFolders(root.Id);
			Assert.Equal(new[] { "Alice Smith", "Bob Jones" }, workspaces.Select(f => f.Name));
			Assert.True(workspaces[0].HasChildren);
			var folders = _alice.ReadFolders(workspaces[0].Id);
			Assert.Equal(new[] { "Documents", "Reports" }, folders.Select(f => f.Name));
			// ContextName is the folder's path from the Workspaces level down.
			Assert.Equal("/Workspaces/Alice Smith/Reports", folders[1].ContextName);

			// An unknown but well-formed id such as 1:999 is left out of the result, while a
			// malformed id raises InvalidIdException.
			Assert.Equal("Reports", _alice.ReadFoldersById(new[] { folders[1].Id, "1:999" }).Single().Name);
			Assert.Equal("Alice Smith", _alice.GetDefaultSaveLocations().Single().Name);
			Assert.Throws<InvalidIdException>(() => _alice.ReadFolders("nonsense"));
		}

		[Fact]
		public void ListsDocumentsOfAFolderWithAnExtensionFilter()
		{
			string documents = FolderId("Alice Smith", "Documents");
			// The names are sorted before comparing, because the listing order is not asserted.
			Assert.Equal(new[] { "budget.xlsx", "notes.txt", "plan.docx" }, _alice.ListDocuments(documents, null).Select(d => d.Filename).OrderBy(n => n));
			// Extensions are given without the dot; notes.txt is filtered out.
			var docx = _alice.ListDocuments(documents, new[] { "docx", "xlsx" });
			Assert.Equal(new[] { "budget.xlsx", "plan.docx" }, docx.Select(d => d.Filename).OrderBy(n => n));
			Assert.Equal("Documents", docx[0].Location.Name);
		}

		[Fact]
		public void SearchFindsTextInFilrAccounts()
		{
			var filr = _server.Connect("bob", "bobpw", "Filr");
			Assert.IsType<FilrAccount>(filr.Account);
			var found = filr.Search("quarterly", null).Single();
			Assert.Equal("Plan", found.Title);
			Assert.Equal("Documents", found.Location.Name);
			// The filter also applies to search; the single match is not an xlsx file, so nothing
			// is found.
			Assert.Empty(filr.Search("quarterly", new[] { "xlsx" }));
		}

		[Fact]
		public void GetsADocumentAndOpensItsFile()
		{
			var doc = Doc(_alice, "Documents", "notes.txt");
			Assert.Equal("Notes", doc.Title);
			Assert.Equal("Bob Jones", doc.Created.User.Name);
			Assert.Equal("1.0", doc.Version);
			// A null Lock means nobody holds the document.
			Assert.Null(doc.Lock);
			Assert.Equal("notes", Read(_alice.OpenFile(doc.Id)));
			// A missing id raises DocumentNotFoundException from both the metadata call and the
			// file call.
			Assert.Throws<DocumentNotFoundException>(() => _alice.GetDocument("999:f999"));
			Assert.Throws<DocumentNotFoundException>(() => _alice.OpenFile("999:f999"));
		}

		[Fact]
		public void UpdatesTitleDescriptionTagsAndRating()
		{
			var doc = Doc(_alice, "Documents", "budget.xlsx");
			// With a single rating of 4, the average read back is 4.
			var update = new DocumentUpdate { Title = "Budget 2027", Description = new PlainTextContent("numbers"), Rating = 4 };
			update.Tags.Add(new TagImpl("finance"));
			update.Tags.Add(new TagImpl("draft"));
			_alice.UpdateDocument(doc.Id, update);

			doc = _alice.GetDocument(doc.Id);
			Assert.Equal("Budget 2027", doc.Title);
			Assert.Equal("numbers", doc.Description.Text);
			Assert.Equal(TextFormat.Text, doc.Description.Format);
			Assert.Equal(4, doc.Rating.Average);
			Assert.Equal(new[] { "draft", "finance" }, doc.Tags.Select(t => t.Label).OrderBy(l => l));

			// This update carries only a removal, taken from the tag objects the server returned,
			// and leaves the finance tag in place.
			var remove = new DocumentUpdate();
			remove.Tags.Remove(doc.Tags.Single(t => t.Label == "draft"));
			_alice.UpdateDocument(doc.Id, remove);
			Assert.Equal("finance", _alice.GetDocument(doc.Id).Tags.Single().Label);
		}

		[Fact]
		public void LockKeepsOtherUsersFromSaving()
		{
			var doc = Doc(_alice, "Reports", "locked.docx");
			// Alice locks the document through an ordinary update.
			_alice.UpdateDocument(doc.Id, new DocumentUpdate { Locked = true });
			var bob = _server.Connect("bob", "bobpw");
			var bobsView = bob.GetDocument(doc.Id);
			Assert.Equal("alice", bobsView.Lock.LockedBy.Id);
			Assert.True(bobsView.IsReadOnly);
			File.WriteAllText(_file, "bob's edit");
			// Bob's save is refused even with the current version key, because alice holds the
			// lock.
			Assert.Throws<DocumentLockedException>(() => bob.SaveFile(doc.Id, _file, bobsView.VersionKey));

			_alice.UpdateDocument(doc.Id, new DocumentUpdate { Locked = false });
			Assert.Null(bob.GetDocument(doc.Id).Lock);
		}

		[Fact]
		public void CreatesDocumentsAndResolvesADuplicateNameAsTheDuplicateDialogChooses()
		{
			string reports = FolderId("Alice Smith", "Reports");
			File.WriteAllText(_file, "first");
			var info = new DocumentUpdate { Title = "Forecast" };
			info.Tags.Add(new TagImpl("q3"));
			var created = _alice.CreateDocument(reports, "forecast.docx", _file, info, CreateMode.CreateNew);
			Assert.Equal("Forecast", created.Title);
			Assert.Equal("q3", created.Tags.Single().Label);
			Assert.Equal("Reports", created.Location.Name);
			// Characters such as & and # come back unchanged in the stored file name.
			Assert.Equal("Q&A #1.docx", _alice.CreateDocument(reports, "Q&A #1.docx", _file, null, CreateMode.CreateNew).Filename);

			File.WriteAllText(_file, "second");
			// Create on a taken name raises DuplicateFileException carrying that name; the three
			// modes tried next are the choices resolved after it.
			var dup = Assert.Throws<DuplicateFileException>(() => _alice.CreateDocument(reports, "forecast.docx", _file, null, CreateMode.Create));
			Assert.Equal("forecast.docx", dup.Filename);
			// CreateVersion adds a version to the existing document, so the id stays the same and
			// 1.0 becomes 1.1.
			var version = _alice.CreateDocument(reports, "forecast.docx", _file, null, CreateMode.CreateVersion);
			Assert.Equal(created.Id, version.Id);
			Assert.Equal("1.1", version.Version);
			Assert.Equal("second", Read(_alice.OpenFile(version.Id)));

			// CreateNew on a taken name chooses a free name by inserting " (2)" before the
			// extension.
			var renamed = _alice.CreateDocument(reports, "forecast.docx", _file, new DocumentUpdate(), CreateMode.CreateNew);
			Assert.Equal("forecast (2).docx", renamed.Filename);
			Assert.Equal(new[] { "forecast (2).docx", "forecast.docx" }, _alice.ListDocuments(reports, null).Select(d => d.Filename).Where(f => f.StartsWith("forecast")).OrderBy(f => f));

			// CreateOverwrite replaces the document with a new one under a new id, and only one
			// forecast.docx remains.
			var replaced = _alice.CreateDocument(reports, "forecast.docx", _file, null, CreateMode.CreateOverwrite);
			Assert.NotEqual(created.Id, replaced.Id);
			Assert.Single(_alice.ListDocuments(reports, null), d => d.Filename == "forecast.docx");
		}

		[Fact]
		public void SavesAndRefusesAStaleSave()
		{
			var doc = Doc(_alice, "Reports", "report.docx");
			File.WriteAllText(_file, "report v2");
			// The key read with the document is still current, so the save succeeds and creates
			// 1.1.
			_alice.SaveFile(doc.Id, _file, doc.VersionKey);
			Assert.Equal("report v2", Read(_alice.OpenFile(doc.Id)));

			File.WriteAllText(_file, "stale edit");
			// The same key is stale now. The exception carries the server's current document,
			// version 1.1, and the stored file keeps "report v2".
			var conflict = Assert.Throws<DocumentModifiedException>(() => _alice.SaveFile(doc.Id, _file, doc.VersionKey));
			Assert.Equal("1.1", conflict.Modified.Version);
			Assert.Equal("report v2", Read(_alice.OpenFile(doc.Id)));
		}

		[Fact]
		public void ManagesVersions()
		{
			var doc = Doc(_alice, "Reports", "minutes.docx");
			File.WriteAllText(_file, "minutes v2");
			_alice.SaveFile(doc.Id, _file, doc.VersionKey);
			var versions = _alice.GetVersions(doc.Id).ToList();
			// Versions come newest first, and opening an older version's id returns that version's
			// content.
			Assert.Equal(new[] { "1.1", "1.0" }, versions.Select(v => v.Version));
			Assert.Equal("minutes", Read(_alice.OpenFile(versions[1].Id)));

			_alice.UpdateVersion(versions[1].Id, new VersionUpdate { Note = new PlainTextContent("original"), Status = VersionStatus.Obsolete });
			var old = _alice.GetVersions(doc.Id).Single(v => v.Id == versions[1].Id);
			Assert.Equal("original", old.Note.Text);
			Assert.Equal(VersionStatus.Obsolete, old.Status);

			// Promoting the old 1.0 content creates a new current version 1.2, so deleting the old
			// entry leaves 1.2 and 1.1.
			_alice.PromoteVersionToCurrent(old.Id);
			Assert.Equal("minutes", Read(_alice.OpenFile(doc.Id)));
			_alice.DeleteVersion(old.Id);
			Assert.Equal(new[] { "1.2", "1.1" }, _alice.GetVersions(doc.Id).Select(v => v.Version));

			var current = _alice.GetDocument(doc.Id);
			// doc's key was read before the saves, so the major increment is refused.
			// NextMajorVersion only computes the next number, here 1.2 to 2.0.
			Assert.Throws<DocumentModifiedException>(() => _alice.IncrementMajorVersion(doc.Id, doc.VersionKey));
			Assert.Equal("2.0", _alice.NextMajorVersion(current.Version));
			_alice.IncrementMajorVersion(doc.Id, current.VersionKey);
			Assert.Equal("2.0", _alice.GetDocument(doc.Id).Version);
		}

		[Fact]
		public void OpenVersionAndTheMergeBaselineGetTheirOwnVersion()
		{
			File.WriteAllText(_file, "draft v1");
			var first = _alice.CreateDocument(FolderId("Alice Smith", "Reports"), "draft.docx", _file, new DocumentUpdate(), CreateMode.CreateNew);
			File.WriteAllText(_file, "draft v2");
			_alice.SaveFile(first.Id, _file, first.VersionKey);
			// The document was created as v1 and saved as v2; baseline captures it at v2, before
			// the v3 save.
			var baseline = _alice.GetDocument(first.Id);
			File.WriteAllText(_file, "draft v3");
			_alice.SaveFile(first.Id, _file, baseline.VersionKey);

			// The add-in's calls: Open and Compare Version by the version's id, the merge by the baseline's key.
			Assert.Equal("draft v1", Read(_alice.OpenFile(_alice.GetVersions(first.Id).Last().Id, null)));
			// Opening by id with the baseline's version key returns the content as of that key,
			// v2, although v3 is now current.
			Assert.Equal("draft v2", Read(_alice.OpenFile(baseline.Id, baseline.VersionKey)));
		}

		[Fact]
		public void AddsAndReadsComments()
		{
			var doc = Doc(_alice, "Documents", "plan.docx");
			var first = _alice.AddComment(doc.Id, new PlainTextContent("looks good"));
			Assert.Equal("Alice Smith", first.Author.Name);
			_server.Connect("bob", "bobpw").AddComment(doc.Id, new HtmlContent("<b>agreed</b>"));

			// Comments come oldest first. The count is a limit: with 1, only the newest (bob's) is
			// returned.
			var comments = _alice.ReadComments(doc.Id, 10, null);
			Assert.Equal(new[] { "looks good", "<b>agreed</b>" }, comments.Select(c => c.Body.Text));
			Assert.Equal(TextFormat.Html, comments[1].Body.Format);
			Assert.Equal("bob", comments[1].Author.Id);
			Assert.Equal("<b>agreed</b>", _alice.ReadComments(doc.Id, 1, null).Single().Body.Text);
			// Only comments after the given date are returned, so the newest comment's date yields
			// none.
			Assert.Empty(_alice.ReadComments(doc.Id, 10, comments[1].Date));
			// Adding comments must not make entries with an empty title appear in the folder
			// listing.
			Assert.DoesNotContain(_alice.ListDocuments(FolderId("Alice Smith", "Documents"), null), d => d.Title == "");
		}

		[Fact]
		public void ReadsAUserWithPhoto()
		{
			var user = _alice.GetUser("alice");
			Assert.Equal("Alice Smith", user.Name);
			Assert.Equal("alice@example.com", user.Email);
			Assert.Equal("Sales", user.Department);
			Assert.Equal(PhoneType.Mobile, user.PhoneNumbers.Single().Type);
			// Photo points to a local file holding the bytes the server sent; bob has no photo, so
			// his is null.
			Assert.Equal(Convert.FromBase64String("iVBORw0KGgo="), File.ReadAllBytes(user.Photo.LocalPath));
			Assert.Null(_alice.GetUser("bob").Photo);
			Assert.Equal("alice", _alice.User.Id);
			Assert.Throws<UserNotFoundException>(() => _alice.GetUser("nobody"));
		}

		[Fact]
		public void WatchesFireWhenAnotherClientChangesTheEntry()
		{
			// WatchInterval is static, so the shorter polling applies to every provider in the
			// process.
			VibeProvider.WatchInterval = TimeSpan.FromMilliseconds(200);
			var provider = _server.Connect();
			var doc = Doc(provider, "Reports", "watched.docx");
			var changed = new ManualResetEventSlim();
			var commented = new ManualResetEventSlim();
			Document seen = null;
			ICollection<Comment> seenComments = null;
			DocumentChangedEventHandler onChange = d => { seen = d; changed.Set(); };
			// onChange fires for changes after the document's Modified time. Comments are watched
			// from now on, so only comments added after this call count.
			provider.WatchDocument(doc.Id, doc.Modified.DateTime, onChange);
			CommentsChangedEventHandler onComments = (id, c) => { seenComments = c; commented.Set(); };
			provider.WatchComments(doc.Id, DateTime.Now, onComments);

			var bob = _server.Connect("bob", "bobpw");
			// The changes come from a second client, bob, and each watch must notice its change by
			// polling within 10 s.
			bob.UpdateDocument(doc.Id, new DocumentUpdate { Title = "Watched by Bob" });
			bob.AddComment(doc.Id, new PlainTextContent("hello"));
			Assert.True(changed.Wait(TimeSpan.FromSeconds(10)));
			Assert.True(commented.Wait(TimeSpan.FromSeconds(10)));
			Assert.Equal("Watched by Bob", seen.Title);
			Assert.Equal("hello", seenComments.Single().Body.Text);
			// Left running, the 200 ms polls crowd the other tests' requests off the connections.
			provider.UnwatchDocument(doc.Id, onChange);
			provider.UnwatchComments(doc.Id, onComments);
		}
	}
}

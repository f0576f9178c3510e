/*
 * Each test gets a new instance, and with it a fresh GroupWise server process seeded with the
 * lines in _server and a provider logged in as jdoe. Dispose stops the server, so nothing one test
 * saves or creates reaches another. The provider is reached as the add-in reaches it: a GroupWise
 * account is created through AccountManager and its Connect is called.
 */
using System;
using System.IO;
using System.Linq;
using Novell.Collaboration.Core.Accounts;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Exceptions;
using Xunit;

namespace Novell.Collaboration.GroupWise.Tests
{
	/// <summary>
	/// The GroupWise provider as the add-in reaches it: the registered account type, an account and
	/// its provider, against the server stand-in.
	/// </summary>
	public class GroupWiseProviderTests : IDisposable
	{
		/// <summary>
		/// The tests depend on this seed as follows. Home holds Documents, which holds the empty
		/// Projects. Team has Plan.docx, Budget.xlsx and Notes.docx, in that order, and Notes has a
		/// second version. Documents refers to Team's first two documents.
		/// </summary>
		readonly GroupWiseServerProcess _server = new GroupWiseServerProcess(
			"user jdoe secret",
			"library lib1 Team",
			"library lib2 Archive",
			"folder 1 - Root Home",
			"folder 2 1 Documents Documents",
			"folder 3 2 - Projects",
			"document lib1 Plan.docx plan text",
			"document lib1 Budget.xlsx budget numbers",
			"document lib1 Notes.docx first notes",
			"version lib1 3 second notes",
			"ref 2 lib1 1",
			"ref 2 lib1 2");
		readonly Provider _provider;
		readonly string _file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".docx");

		/// <summary>
		/// Registration is static and lasts for the process, so it runs once for the class and only
		/// if nothing registered GroupWise before.
		/// </summary>
		static GroupWiseProviderTests()
		{
			if (!AccountManager.IsRegistered("GroupWise"))
				GroupWiseAccount.Register();
		}

		public GroupWiseProviderTests()
		{
			_provider = Connect("secret").Connect();
		}

		public void Dispose()
		{
			File.Delete(_file);
			_server.Dispose();
		}

		Account Connect(string password)
		{
			return AccountManager.Create("GroupWise", "gw", _server.Url, "jdoe", password, false);
		}

		static string Read(System.IO.Stream stream)
		{
			using (var reader = new StreamReader(stream))
				return reader.ReadToEnd();
		}

		/// <summary>
		/// Libraries are the children of the top-level folder named Libraries.
		/// </summary>
		Folder Library(string name)
		{
			Folder libraries = _provider.ReadFolders(null).Single(f => f.Name == "Libraries");
			return _provider.ReadFolders(libraries.Id).Single(f => f.Name == name);
		}

		[Fact]
		public void ValidateAndConnectLogInAndRefuseAWrongPassword()
		{
			// Validate reports success by returning and failure by throwing.
			AccountManager.Validate("GroupWise", _server.Url, "jdoe", "secret", false);
			Assert.Equal("jdoe", _provider.User.Name);

			Assert.ThrowsAny<ServiceException>(() => AccountManager.Validate("GroupWise", _server.Url, "jdoe", "wrong", false));
			Assert.ThrowsAny<ServiceException>(() => Connect("wrong").Connect());
		}

		[Fact]
		public void ConnectionUriGetsSchemePortAndPath()
		{
			Func<string, string> uri = url => AccountManager.Create("GroupWise", "gw", url, "jdoe", "x", false).ConnectionUri.ToString();
			foreach (string url in new[] { "gw.corp.test:7191", "gw.corp.test", "https://gw.corp.test" })
				Assert.Equal("https://gw.corp.test:7191/soap", uri(url));
			Assert.Equal("http://gw.corp.test:7191/soap", uri("http://gw.corp.test:7191/"));
			Assert.Equal("http://gw.example.com:8080/soap", uri("http://gw.example.com:8080"));
		}

		[Fact]
		public void ReadFoldersGivesTheMailboxTreeAndTheLibraries()
		{
			var top = _provider.ReadFolders(null);
			Assert.Equal(new[] { "Home", "Libraries" }, top.Select(f => f.Name));
			Assert.All(top, f => Assert.NotNull(f.Image));

			Folder documents = _provider.ReadFolders(top[0].Id).Single();
			Assert.Equal("Documents", documents.Name);
			Assert.Equal("Projects", _provider.ReadFolders(documents.Id).Single().Name);

			var libraries = _provider.ReadFolders(top[1].Id);
			Assert.Equal(new[] { "Team", "Archive" }, libraries.Select(f => f.Name));
			// A library has no subfolders; it holds only documents.
			Assert.Empty(_provider.ReadFolders(libraries[0].Id));
		}

		[Fact]
		public void GetDefaultSaveLocationsAreTheLibraries()
		{
			Assert.Equal(new[] { "Team", "Archive" }, _provider.GetDefaultSaveLocations().Select(f => f.Name));
		}

		[Fact]
		public void ListDocumentsOfALibraryKeepsOnlyTheGivenExtensions()
		{
			string team = Library("Team").Id;
			// Extensions are given without the dot; a null filter keeps everything, and the order
			// follows the seed.
			Assert.Equal(new[] { "Plan.docx", "Notes.docx" }, _provider.ListDocuments(team, new[] { "docx" }).Select(d => d.Filename));
			Assert.Equal(3, _provider.ListDocuments(team, new[] { "docx", "xlsx" }).Count);
			Assert.Equal(3, _provider.ListDocuments(team, null).Count);
			Assert.Empty(_provider.ListDocuments(team, new[] { "pptx" }));
		}

		[Fact]
		public void ListDocumentsOfAMailboxFolderGivesItsDocumentReferences()
		{
			Folder documents = _provider.ReadFolders(_provider.ReadFolders(null)[0].Id).Single();
			var all = _provider.ListDocuments(documents.Id, null);
			Assert.Equal(new[] { "Plan.docx", "Budget.xlsx" }, all.Select(d => d.Filename));
			// Documents listed from a mailbox folder are references: their ids end in :current,
			// and their location is the library that holds them.
			Assert.All(all, d => Assert.EndsWith(":current", d.Id));
			Assert.All(all, d => Assert.Equal(Library("Team").Id, d.Location.Id));

			Assert.Equal("Budget.xlsx", _provider.ListDocuments(documents.Id, new[] { "xlsx" }).Single().Filename);
		}

		[Fact]
		public void ListDocumentsOfAnEmptyFolderOrWithAFilterMatchingNothingIsEmpty()
		{
			Folder documents = _provider.ReadFolders(_provider.ReadFolders(null)[0].Id).Single();
			Assert.Empty(_provider.ListDocuments(_provider.ReadFolders(documents.Id).Single().Id, null));
			Assert.Empty(_provider.ListDocuments(documents.Id, new[] { "pptx" }));
		}

		[Fact]
		public void GetDocumentAndOpenFileGiveTheCurrentVersion()
		{
			// The last docx in Team is Notes, whose current version is its second.
			DocumentBrief brief = _provider.ListDocuments(Library("Team").Id, new[] { "docx" }).Last();
			Document doc = _provider.GetDocument(brief.Id);
			Assert.Equal("Notes", doc.Title);
			Assert.Equal("2", doc.Version);
			Assert.True(doc.IsCurrentVersion);
			Assert.Equal("Team", doc.Location.Name);
			Assert.Equal("second notes", Read(_provider.OpenFile(brief.Id)));
		}

		[Fact]
		public void SavedBytesAreWhatOpenFileReturnsAndTheFileGivesTheExtension()
		{
			string id = _provider.ListDocuments(Library("Team").Id, new[] { "docx" }).First().Id;
			string odt = Path.ChangeExtension(_file, ".odt");
			File.WriteAllText(odt, "changed plan");
			// Saving a .odt file changes the extension of the stored name, so Plan.docx becomes
			// Plan.odt; a file with no extension is then saved as well.
			_provider.SaveFile(id, odt, null);
			File.Delete(odt);
			Assert.Equal("changed plan", Read(_provider.OpenFile(id)));
			Assert.Equal("Plan.odt", _provider.GetDocument(id).Filename);

			string bare = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
			File.WriteAllText(bare, "plain plan");
			_provider.SaveFile(id, bare, null);
			File.Delete(bare);
			Assert.Equal("plain plan", Read(_provider.OpenFile(id)));
		}

		[Fact]
		public void CreatedDocumentAppearsInItsLibraryAndOnlyLibrariesTakeNewDocuments()
		{
			File.WriteAllText(_file, "report");
			string archive = Library("Archive").Id;
			Document doc = _provider.CreateDocument(archive, "Report.docx", _file, new DocumentUpdate(), CreateMode.CreateNew);

			Assert.Equal("Report.docx", doc.Filename);
			Assert.Equal(doc.Id, _provider.ListDocuments(archive, new[] { "docx" }).Single().Id);
			Assert.Equal("report", Read(_provider.OpenFile(doc.Id)));

			string home = _provider.ReadFolders(null)[0].Id;
			// Home is a mailbox folder, where creating a document is refused with
			// InsufficientRightsException.
			Assert.Throws<InsufficientRightsException>(() => _provider.CreateDocument(home, "Report.docx", _file, new DocumentUpdate(), CreateMode.CreateNew));
		}

		[Fact]
		public void GetVersionsGivesEachVersionItsOwnIdAndStatus()
		{
			string id = _provider.ListDocuments(Library("Team").Id, new[] { "docx" }).Last().Id;
			var versions = _provider.GetVersions(id).ToList();

			// Versions come newest first, with the current one a draft and the first one official,
			// and a version's own id opens that version's content.
			Assert.Equal(new[] { "2", "1" }, versions.Select(v => v.Version));
			Assert.Equal(VersionStatus.Draft, versions[0].Status);
			Assert.Equal(VersionStatus.Official, versions[1].Status);
			Assert.Equal("1", _provider.GetDocument(versions[1].Id).Version);
			Assert.Equal("first notes", Read(_provider.OpenFile(versions[1].Id)));
		}
	}
}

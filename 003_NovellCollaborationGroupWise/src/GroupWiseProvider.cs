using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Novell.Collaboration.GroupWise.Service;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;
using Novell.Collaboration.Model.Exceptions;

using Folder = Novell.Collaboration.Model.Folder;
using Document = Novell.Collaboration.Model.Document;
using Version = Novell.Collaboration.Model.Version;

namespace Novell.Collaboration.GroupWise {
	/// <summary>
	/// Adapts the groupwise SOAP service to the provider model; one instance holds one logged-in
	/// session for the account it was built with.
	/// </summary>
	internal class GroupWiseProvider : ProviderShim {
		public const int SEARCH_BATCH_SIZE = 100;
		public const int MAX_SEARCH_SIZE = 1000;
		public const string HTTPS_SCHEME = "https";
		public const string DEFAULT_PATH = "/soap";
		public const int DEFAULT_PORT = 7191;

		protected GwSoap _gw = null;
		protected UserInfoUserBrief _user = null;
		protected string _session = null;
		protected bool _trace;
		
		/// <summary>
		/// Logs in and straight out again only to prove the credentials; a failed login surfaces as
		/// whatever the login call throws. The proxy flag is not used.
		/// </summary>
		public static void ValidateAccount(string url, string username, string password, bool useDefaultWebProxy) {
			GwSoap gw = new GwSoap(BuildUri(url));
			gw.Login(username, password);
			gw.Logout();
		}

		public static Uri BuildUri(string url) {
			UriBuilder builder = new UriBuilder(url);
			// UriBuilder treats a url with no scheme oddly, so the url is rebuilt with https in
			// front whenever it does not begin with the scheme UriBuilder reported and "://".
			if (!url.StartsWith(builder.Scheme + "://")) {
				builder = new UriBuilder(string.Format("{0}://{1}", HTTPS_SCHEME, url));
			}
			if (builder.Scheme == null || builder.Scheme.Length == 0) {
				builder.Scheme = HTTPS_SCHEME;
			}
			// UriBuilder fills in the scheme's default port, so this checks whether the port was
			// actually written in the url before trusting it.
			if (!url.Contains(":" + builder.Port)) {
				builder.Port = DEFAULT_PORT;
			}
			if (builder.Path == null || builder.Path.Trim('/').Length == 0) {
				builder.Path = DEFAULT_PATH;
			} else if (!builder.Path.EndsWith(DEFAULT_PATH)) {
				builder.Path += DEFAULT_PATH;
			}
			return builder.Uri;
		}

		protected static Status Logout(GroupWiseBinding gw) {
			logoutResponse resp = gw.logoutRequest(new logoutRequest());
			return resp.status;
		}

		/// <summary>
		/// Logs in during construction, so a bad account fails here rather than on first use.
		/// </summary>
		public GroupWiseProvider (GroupWiseAccount account) : base(account) {
			_gw = new GwSoap(BuildUri(account.Url));
			loginResponse resp = _gw.Login(account.UserName, account.Password);
			
			_user = new UserInfoUserBrief(resp.userinfo);
			
		}
		
		public override UserBrief User {
			get {
				return _user;
			}
		}

		/// <summary>
		/// A null id means the top level. Folder ids list their subfolders, the root library id
		/// lists the libraries, and any other id type gives an empty list.
		/// </summary>
		public override List<Folder> ReadFolders(string parentId) {
			List<Folder> folders = null;
			GwFolderId parent = null;
			if (parentId != null) parent = GwFolderId.Parse(parentId);
			if (parent == null) {
				folders = ReadRootFolders();
			} else if (parent.Type == GwFolderId.FolderType.Folder) {
				folders = ReadGwFolders(parent.Id);
			} else if (parent.Type == GwFolderId.FolderType.Libraries) {
				folders = ReadLibraries();
			} else {
				// documents aren't folders.
				folders = new List<Folder>();
			}
			return folders;
		}

		/// <summary>
		/// The top level is the mailbox's own folders followed by one virtual entry that opens the
		/// library list.
		/// </summary>
		protected List<Folder> ReadRootFolders() {
			List<Folder> folders = new List<Folder>();
			folders.AddRange(ReadGwFolders(null));
			folders.Add(new GwRootLibrary());
			return folders;
		}
		
		/// <summary>
		/// The folder list call may return more than direct children, so only folders whose parent
		/// matches exactly are kept; a null parent keeps the top-level ones.
		/// </summary>
		protected List<Folder> ReadGwFolders(string parent) {
			var folders = _gw.GetFolderList(parent);
			return folders.Where((f) => f.parent == parent).Select((f) => (Folder) GwFolder.Create(f)).ToList();
		}

		protected List<Folder> ReadLibraries() {
			var libs = _gw.GetLibraryList();
			return libs.Select((l) => (Folder) new GwLibrary(l)).ToList();
		}

		//
		// DOCUMENTS
		//
		
		public override List<DocumentBrief> ListDocuments(string folderId, string[] extensions) {
			List<DocumentBrief> docs = null;
			var id = GwFolderId.Parse(folderId);
			if (id.Type == GwFolderId.FolderType.Folder) {
				docs = ListFolderDocuments(id, extensions);
			} else if (id.Type == GwFolderId.FolderType.Library) {
				docs = ListLibraryDocuments(id, extensions);
			} else {
				docs = new List<DocumentBrief>();
			}
			return docs;
		}
		
		/// <summary>
		/// Returns null when no extensions are given, which means no filter at all. One extension
		/// is used as a single entry, since an "or" group is only built for two or more.
		/// </summary>
		protected Filter BuildLibraryDocumentFilter(string[] extensions) {
			// this doesn't support nested bool stuffs, but that shouldn't be important here.
			// the extension list is a flat list of things to match exactly with "or" conditional.
			Filter filter = null;
			if (extensions != null && extensions.Length > 0) {
				filter = new Filter();
				if (extensions.Length == 1) {
					filter.element = filterExtension(extensions[0]);
				} else {
					filter.element = new FilterGroup() {
						op = FilterOp.or,
						element = extensions.Select(e=>filterExtension(e)).ToArray()
					};
				}
			}
			return filter;
		}
						
		/// <summary>
		/// Keeps fetching batches until the service clears the cursor, so the result has no upper
		/// bound; MAX_SEARCH_SIZE is not applied.
		/// </summary>
		protected List<DocumentBrief> ListLibraryDocuments(GwFolderId id, string[] extensions) {
			List<DocumentBrief> docs = new List<DocumentBrief>();
			var filter = BuildLibraryDocumentFilter(extensions);

			IEnumerable<Item> items = null;
			string cursor = null;
			do {
				items = _gw.StreamedSearch(id.Id, filter, SEARCH_BATCH_SIZE, ref cursor);
				docs.AddRange(items.Select((i) => new GwDocumentBrief(i as Service.Document)));
			} while (cursor!=null);
			return docs;
		}

		static private FilterElement filterExtension(string ext) {
			return new FilterEntry() {
				op = FilterOp.eq,
				field = "filename",
				value = ext
			};
		}

		static private FilterElement filterType(string type) {
			return new FilterEntry() {
				op = FilterOp.eq,
				field = "@type",
				value = type
			};
		}
		
		protected Filter BuildFolderDocumentFilter(string[] extensions) {
			// this is pretty complicated because we need to run this inside WPF and Actiprocess. The latter
			// flips out if you run a search in /soap with a typeofdata that isn't an individual folder item.
			// that means "filename cont FOO AND DocumentRef" style filters don't work.
			//
			// the strategy is to filter on type DocumentRef, optionally adding a filter on the extension list.
			// no way to do this with library documents.
			Filter filter = new Filter();
			if (extensions == null || extensions.Length == 0) {
				filter.element = filterType("DocumentRef");
			} else {
				FilterGroup group = new FilterGroup() {
					op = FilterOp.and,
					element = new FilterElement[2] {
						filterType("DocumentRef"),
						// stub in a bogus filter value.
						null
					}
				};
				if (extensions.Length == 1) {
					// replace the null with the only value
					group.element[1] = filterExtension(extensions[0]);
				} else {
					group.element[1] = new FilterGroup() {
						op = FilterOp.or,
						element = extensions.Select(e=>filterExtension(e)).ToArray()
					};
				}
				filter.element = group; 
			}
			return filter;
		}
		
		/// <summary>
		/// A batch shorter than SEARCH_BATCH_SIZE ends the loop. An exact multiple of the batch
		/// size costs one extra empty read.
		/// </summary>
		protected List<DocumentBrief> ListFolderDocuments(GwFolderId id, string[] extensions) {
			List<DocumentBrief> docs = new List<DocumentBrief>();
			IEnumerable<Item> items = null;
			var filter = BuildFolderDocumentFilter(extensions);
			int? cursor = null;
			try {
				int requested;
				do {
					// The read overwrites requested with the count actually returned, so it is
					// reset before every call.
					requested = SEARCH_BATCH_SIZE;
					int offset;
					items = _gw.ReadCursor(ref cursor, id.Id, filter, ref requested, out offset, true, CursorSeek.current);
					docs.AddRange(items.Select((i) => new GwDocumentRef(i as DocumentRef)));
				} while (requested == SEARCH_BATCH_SIZE);
			} finally {
				// The server-side cursor is released even when a read throws.
				if (cursor.HasValue) _gw.DestroyCursor((int) cursor);
			}
			return docs;
		}

		public override Document GetDocument(string docId) {
			Document doc = null;
			GwDocumentId id = GwDocumentId.Parse(docId);
			var item = _gw.GetItem(id.DocumentId);
			doc = GetDocument(id, item as Service.Document);
			return doc;
		}

		/// <summary>
		/// A version of the library item is fetched and passed in even when the document number
		/// carries no version.
		/// </summary>
		protected Document GetDocument(GwDocumentId id, Service.Document docItem) {
			// default library document has no version numbers
			var version = _gw.GetLibraryItem(id.LibraryId, id.DocumentNumber, id.VersionString);
			Document doc = new GwDocument(id, docItem, version as Service.Version);
			return doc;
		}
		
		public override Stream OpenFile(string docId, string versionKey) {
			GwDocumentId id = GwDocumentId.Parse(docId);
			SignatureData signature = _gw.ViewDocument(id.VersionId);
			Stream stream = new MemoryStream(signature.data);
			return stream;
		}

		public override void SaveFile(string docId, string path, string version) {
			GwDocumentId id = GwDocumentId.Parse(docId);
			UploadDocument(id, path);
		}

		/// <summary>
		/// New documents can only be created in a library. The title typed in wins over the
		/// filename only when it was changed.
		/// </summary>
		public override Document CreateDocument(string folderId, string filename, string filepath, DocumentUpdate info, CreateMode mode) {		
			var id = GwFolderId.Parse(folderId);
			if (id.Type != GwFolderId.FolderType.Library) {
				throw new InsufficientRightsException("Must save new documents to a library");
			}
			string title = info.IsTitleModified ? info.Title : filename;
			string iid = _gw.CreateDocument(id.Id, title, filename);
			Service.Document doc = _gw.GetItem(iid) as Service.Document;
			// The id is built from the document's current version so the upload below lands on the
			// version that was just created.
			GwDocumentId did = new GwDocumentId(id.Id, doc.documentNumber, doc.currentVersion, GwDocumentId.VersionType.Current);
			this.UploadDocument(did, filepath);
			return GetDocument(did, doc);
		}

		/// <summary>
		/// The file is checked out first, then its contents are replaced wholesale with the file on
		/// disk at check-in; the data returned by checkout is discarded.
		/// </summary>
		protected void UploadDocument(GwDocumentId id, string filepath) {
			var signature = _gw.CheckOut(id.VersionId);
			
			signature = new SignatureData();
			signature.data = File.ReadAllBytes(filepath);
			_gw.CheckIn(id.VersionId, signature);
			// modifyItem call copied from gw.common.js in Share

			// We now do open/save from Word. Strangely, this doesn't change the extension of the document.
			// This was true prior to this change too, and the "extension don't match warning" is something every
			// other provider can suffer and is probably not a symptom of the version number error.
			Service.Version update = new Service.Version() {
				filename = Path.GetExtension(filepath).TrimStart('.'),
			};
			_gw.ModifyItem(id.VersionId, null, update, null);
		}

		public override ICollection<Folder> GetDefaultSaveLocations() {
			return ReadLibraries();
		}

		public override ICollection<Version> GetVersions(string docId) {
			GwDocumentId id = GwDocumentId.Parse(docId);
			var doc = _gw.GetItem(id.DocumentId) as Service.Document;

			IEnumerable <Service.Version> versions = _gw.GetItems(id.DocumentId, null, -1).Cast<Service.Version>();
			
			// Collaboration Share sorts descending by base version number..
			List<Version> ret = versions.OrderByDescending((v)=>v.versionNumber).Select((v) => (Version) new GwVersion(new GwDocumentId(id.LibraryId, id.DocumentNumber, v.versionNumber), doc, v)).ToList<Version>();
			return ret;
		}
	}
}

/*
 * Every SOAP operation goes through Call, which turns service faults into model exceptions by
 * their code prefix, and unauthorized or security failures into InvalidCredentialsException.
 * Folder reads parse the workspace tree XML into VibeFolder objects, which then act as the binder
 * cache for the documents listed in them. Documents are found by XML search queries, and file
 * bytes are read and written through the file API, not through SOAP. Users are cached by id and by
 * name under one lock. Watches sit in a list that a timer polls on a thread-pool thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.Threading;
using System.Xml;
using log4net;
using Novell.Collaboration.Core.Files;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Exceptions;
using Novell.Collaboration.Model.Impl;
using Novell.Collaboration.Vibe.Service;

using Document = Novell.Collaboration.Model.Document;
using Folder = Novell.Collaboration.Model.Folder;
using Tag = Novell.Collaboration.Model.Tag;
using User = Novell.Collaboration.Model.User;
using Version = Novell.Collaboration.Model.Version;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// Adapts the Vibe (and Filr) SOAP service to the provider model; file contents go through
	/// the REST file API. Every call authenticates with the account's user name and password.
	/// </summary>
	public class VibeProvider : Provider, UserCache
	{
		private static readonly ILog _log = LogManager.GetLogger(typeof(VibeProvider));

		public const string HTTPS_SCHEME = "https";
		public const string SOAP_PATH = "/soap";
		public const string IMAGE_CACHE = "Vibe";

		/// <summary>
		/// How often watched documents and comments are compared with the server.
		/// </summary>
		public static TimeSpan WatchInterval = TimeSpan.FromSeconds(30);

		protected Account _account;
		protected TeamingServiceSoapClient _client;
		private VibeFileApi _files;
		private DefinitionCollection _definitions;
		/// <summary>
		/// Passed as the token argument of every instance ServiceCall.
		/// </summary>
		protected string _token = "";
		protected Service.User _self;
		/// <summary>
		/// Both dictionaries are filled together by CacheUser, and both are guarded by locking
		/// _usersById.
		/// </summary>
		protected Dictionary<Int64, UserBrief> _usersById = new Dictionary<Int64, UserBrief>();
		protected Dictionary<string, UserBrief> _usersByName = new Dictionary<string, UserBrief>();
		/// <summary>
		/// Guarded by locking the list itself, because the timer callback reads it from another
		/// thread.
		/// </summary>
		private List<WatchEntry> _watches = new List<WatchEntry>();
		/// <summary>
		/// Created with the first watch and left running afterwards.
		/// </summary>
		protected Timer _watchTimer;

		#region Construction and service calls

		public VibeProvider(VibeAccount account)
		{
			_account = account;
			// One SOAP client per provider carries the account's basic credentials on every
			// request.
			_client = BuildClient(account.Url, account.UserName, account.Password, account.UseDefaultWebProxy);
			_files = new VibeRestFileApi(account);
			_definitions = new DefinitionCollection(_client);
		}

		/// <summary>
		/// A url without a scheme is taken as https.
		/// </summary>
		public static Uri BuildUri(string url)
		{
			if (!url.Contains("://"))
			{
				url = String.Format("{0}://{1}", HTTPS_SCHEME, url);
			}
			return new UriBuilder(url).Uri;
		}

		public static string BuildUserAgentString()
		{
			return String.Format("Novell.Collaboration.Vibe/{0} ({1})", Assembly.GetExecutingAssembly().GetName().Version, Environment.OSVersion);
		}

		/// <summary>
		/// Asks the server for the user's own profile; bad credentials raise
		/// InvalidCredentialsException.
		/// </summary>
		public static void ValidateAccount(string url, string username, string password, bool useDefaultWebProxy)
		{
			var client = BuildClient(url, username, password, useDefaultWebProxy);
			try
			{
				// An empty token is passed and the result is dropped; only whether the call throws
				// matters.
				Call(client, "", (vibe, token) => vibe.profile_getUserByName(token, username, false));
			}
			finally
			{
				// Aborted in finally so the throwaway client is closed whether validation passes
				// or throws.
				client.Abort();
			}
		}

		/// <summary>
		/// Mono ignores the contract's XmlSerializerFormat, so each operation is given it here, and
		/// the SoapBinaryInspector is attached to the endpoint.
		/// </summary>
		protected static TeamingServiceSoapClient BuildClient(string url, string username, string password, bool useDefaultWebProxy)
		{
			Uri baseUri = BuildUri(url);
			// https gets transport security; any other scheme sends basic credentials without
			// transport encryption.
			var binding = new BasicHttpBinding(baseUri.Scheme == HTTPS_SCHEME ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.TransportCredentialOnly);
			binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
			binding.UseDefaultWebProxy = useDefaultWebProxy;
			// Raising the limits to Int32.MaxValue keeps large tree XML or entry lists from
			// failing on the binding's default size quotas.
			binding.MaxReceivedMessageSize = Int32.MaxValue;
			binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
			binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;

			var client = new TeamingServiceSoapClient(binding, new EndpointAddress(new Uri(baseUri, SOAP_PATH)));
			client.ClientCredentials.UserName.UserName = username;
			client.ClientCredentials.UserName.Password = password;

			// The attribute is read from the contract interface; each operation then loses its
			// DataContract behavior and gains an XmlSerializer behavior unless it already has one.
			var format = (XmlSerializerFormatAttribute)Attribute.GetCustomAttribute(typeof(TeamingServiceSoap), typeof(XmlSerializerFormatAttribute));
			foreach (OperationDescription op in client.Endpoint.Contract.Operations)
			{
				var dataContract = op.Behaviors.Find<DataContractSerializerOperationBehavior>();
				if (dataContract != null)
				{
					op.Behaviors.Remove(dataContract);
				}
				if (op.Behaviors.Find<XmlSerializerOperationBehavior>() == null)
				{
					op.Behaviors.Add(new XmlSerializerOperationBehavior(op, format));
				}
			}
			client.Endpoint.Behaviors.Add(new SoapBinaryInspector());
			return client;
		}

		public T ServiceCall<T>(Func<TeamingServiceSoap, string, T> call)
		{
			return Call(_client, _token, call);
		}

		public void ServiceCall(Action<TeamingServiceSoap, string> call)
		{
			// Wraps the action in a function returning true so that void calls share the same
			// error mapping as Call.
			Call(_client, _token, (vibe, token) => { call(vibe, token); return true; });
		}

		/// <summary>
		/// Maps transport failures and service faults to the model's exceptions. A fault's text
		/// starts with the server's error code.
		/// </summary>
		protected static T Call<T>(TeamingServiceSoapClient client, string token, Func<TeamingServiceSoap, string, T> call)
		{
			try
			{
				return call(client, token);
			}
			catch (FaultException ex)
			{
				string msg = ex.Message ?? "";
				// The checks are prefix matches in order; for example "ACCESS_DENIED: ..." becomes
				// InsufficientRightsException, and any unmatched code becomes ServiceException.
				if (msg.StartsWith("ENTRY_NOT_FOUND") || msg.StartsWith("FILE_NOT_FOUND") || msg.StartsWith("FILE_VERSION_NOT_FOUND"))
					throw new DocumentNotFoundException(null, msg, ex);
				if (msg.StartsWith("BINDER_NOT_FOUND"))
					throw new LocationNotFoundException(null, msg, ex);
				if (msg.StartsWith("USER_NOT_FOUND"))
					throw new UserNotFoundException(null, msg, ex);
				if (msg.StartsWith("ENTRY_RESERVED"))
					throw new DocumentLockedException(msg, ex);
				if (msg.StartsWith("ACCESS_DENIED"))
					throw new InsufficientRightsException(msg, ex);
				throw new ServiceException(msg, ex);
			}
			catch (Exception ex) when (IsUnauthorized(ex))
			{
				throw new InvalidCredentialsException("Invalid credentials", ex);
			}
			catch (CommunicationException ex)
			{
				throw new ServiceException(ex.Message, ex);
			}
			catch (TimeoutException ex)
			{
				throw new ServiceException(ex.Message, ex);
			}
		}

		protected static bool IsUnauthorized(Exception ex)
		{
			// Walks the whole InnerException chain, so a 401 buried several levels deep still
			// counts.
			for (; ex != null; ex = ex.InnerException)
			{
				var web = ex as WebException;
				if (ex is MessageSecurityException ||
					(web != null && web.Response is HttpWebResponse && ((HttpWebResponse)web.Response).StatusCode == HttpStatusCode.Unauthorized))
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region Users

		/// <summary>
		/// The account's own user, read once.
		/// </summary>
		protected Service.User Self
		{
			get {
				if (_self == null)
				{
					// Cached after the first successful read; a failed read leaves it null, so the
					// next use tries again.
					_self = ServiceCall((vibe, token) => vibe.profile_getUserByName(token, _account.UserName, false));
				}
				return _self;
			}
		}

		internal Int64 SelfId
		{
			get { return Self.id.Value; }
		}

		public UserBrief UserByName(String username)
		{
			// Both name and id lookups take the same lock, so the two dictionaries are updated
			// together.
			lock (_usersById)
			{
				UserBrief user;
				if (!_usersByName.TryGetValue(username, out user))
				{
					// A miss goes to the server and caches the result under both keys; a missing
					// user raises UserNotFoundException from Call.
					user = CacheUser(ServiceCall((vibe, token) => vibe.profile_getUserByName(token, username, false)));
				}
				return user;
			}
		}

		public UserBrief UserById(Int64 id)
		{
			lock (_usersById)
			{
				UserBrief user;
				if (!_usersById.TryGetValue(id, out user))
				{
					user = CacheUser(ServiceCall((vibe, token) => vibe.profile_getUser(token, id, false)));
				}
				return user;
			}
		}

		protected UserBrief CacheUser(Service.User user)
		{
			var brief = new VibeUserBrief(user);
			// Keyed by the numeric id and by the brief's Id, which is the key that UserByName
			// looks up.
			_usersById[brief.VibeId] = brief;
			_usersByName[brief.Id] = brief;
			return brief;
		}

		public User GetUser(string userId)
		{
			Service.User found;
			try
			{
				found = ServiceCall((vibe, token) => vibe.profile_getUserByName(token, userId, true));
			}
			catch (UserNotFoundException ex)
			{
				// Re-thrown with the requested id, since Call cannot know which user was asked
				// for.
				throw new UserNotFoundException(userId, ex.Message, ex);
			}
			var user = new VibeUser(found);
			VibePhotoId photo = user.PhotoId;
			if (photo != null)
			{
				// The cached file name is built from user id, attachment id and file name, so a
				// new photo attachment gets a new name and is downloaded, while a known one is
				// served from the cache.
				var cache = new ImageCache(IMAGE_CACHE);
				string name = photo.ToString();
				if (!cache.HasFile(name))
				{
					using (Stream content = _files.GetUserFile(photo.UserId, photo.Attachment.id))
					{
						cache.AddFile(name, content);
					}
				}
				user.Photo = cache.GetFileUri(name);
			}
			return user;
		}

		#endregion

		#region Provider: account, folders

		public Account Account
		{
			get { return _account; }
		}

		public UserBrief User
		{
			// Resolved on each read, which is served from the cache after the first lookup.
			get { return UserByName(_account.UserName); }
		}

		/// <summary>
		/// Vibe binders carry no categories.
		/// </summary>
		public Dictionary<string, FolderCategory> FolderCategories
		{
			get { return new Dictionary<string, FolderCategory>(); }
		}

		/// <summary>
		/// The binder's element of the workspace tree, with its children down to the given depth.
		/// </summary>
		internal XmlElement ReadBinderXml(Int64 binderId, int levels)
		{
			// Levels 1 returns the binder with its direct children, and 0 the binder alone.
			string xml = ServiceCall((vibe, token) => vibe.search_getWorkspaceTreeAsXML(token, binderId, levels, ""));
			var doc = new XmlDocument();
			doc.LoadXml(xml);
			return doc.DocumentElement;
		}

		/// <summary>
		/// A null parent gives the synthetic root workspace; any other id gives its child binders.
		/// </summary>
		public List<Folder> ReadFolders(string parentId)
		{
			if (parentId == null)
			{
				// The root is built locally, with no server call.
				return new List<Folder> { new VibeRootWorkspace() };
			}
			XmlElement seed = ReadBinderXml(VibeFolderId.Parse(parentId).BinderId, 1);
			// The parent is rebuilt from the same element, so the children it returns are kept in
			// its cache.
			return new VibeFolder(seed).ReadChildren(seed);
		}

		/// <summary>
		/// Ids of binders that no longer exist are left out.
		/// </summary>
		public List<Folder> ReadFoldersById(IEnumerable<string> folderIds)
		{
			var folders = new List<Folder>();
			foreach (string id in folderIds)
			{
				try
				{
					// Each id costs one tree call at depth 0; a malformed id raises
					// InvalidIdException and stops the loop.
					folders.Add(new VibeFolder(ReadBinderXml(VibeFolderId.Parse(id).BinderId, 0)));
				}
				catch (LocationNotFoundException ex)
				{
					_log.Warn("Folder not found: " + id, ex);
				}
			}
			return folders;
		}

		/// <summary>
		/// The user's own workspace.
		/// </summary>
		public ICollection<Folder> GetDefaultSaveLocations()
		{
			var folders = new List<Folder>();
			// A user without a workspace id gets an empty list.
			if (Self.workspaceId != null)
			{
				folders.Add(new VibeFolder(ReadBinderXml(Self.workspaceId.Value, 0)));
			}
			return folders;
		}

		#endregion

		#region Provider: documents

		/// <summary>
		/// A search query: an optional field condition and optional free text.
		/// </summary>
		protected static string BuildQuery(string field, string value, string text)
		{
			var doc = new XmlDocument();
			// With field "_binderId" and value "42" the result is a QUERY element wrapping an AND
			// that holds a FIELD with fieldname "_binderId" and a TERMS of "42"; with all
			// arguments null the AND is empty.
			XmlElement and = (XmlElement)doc.AppendChild(doc.CreateElement("QUERY")).AppendChild(doc.CreateElement("AND"));
			if (field != null)
			{
				XmlElement fieldEle = (XmlElement)and.AppendChild(doc.CreateElement("FIELD"));
				fieldEle.SetAttribute("fieldname", field);
				fieldEle.AppendChild(doc.CreateElement("TERMS")).InnerText = value;
			}
			if (text != null)
			{
				and.AppendChild(doc.CreateElement("TERMS")).InnerText = text;
			}
			return doc.OuterXml;
		}

		protected FolderEntry[] SearchEntries(string query)
		{
			FolderEntryCollection found = ServiceCall((vibe, token) => vibe.search_getFolderEntries(token, query, 0, -1));
			// A null collection or entry array is read as no matches.
			return (found == null || found.entries == null) ? new FolderEntry[0] : found.entries;
		}

		/// <summary>
		/// Entries without a file, and files whose extension is not listed, are left out; no
		/// extensions means no filter.
		/// </summary>
		private List<DocumentBrief> ToDocuments(IEnumerable<FolderEntry> entries, string[] extensions, VibeBinderCache binders)
		{
			// Entries are kept in search order.
			return entries.Where(e => VibeDocument.FileOf(e) != null && MatchesExtension(VibeDocument.FileOf(e).fileName, extensions))
			              .Select(e => (DocumentBrief)new VibeDocument(this, e, binders)).ToList();
		}

		protected static bool MatchesExtension(string filename, string[] extensions)
		{
			if (extensions == null || extensions.Length == 0)
			{
				return true;
			}
			// The extension may be given with or without a leading dot and matches
			// case-insensitively, so "docx" and ".docx" both match "Report.DOCX".
			return extensions.Any(ext => filename.EndsWith("." + ext.TrimStart('.'), StringComparison.OrdinalIgnoreCase));
		}

		public List<DocumentBrief> ListDocuments(string folderId, string[] extensions)
		{
			Int64 binderId = VibeFolderId.Parse(folderId).BinderId;
			// The listed folder is read first so that it can serve as the binder cache for its own
			// documents' Location.
			var folder = new VibeFolder(ReadBinderXml(binderId, 0));
			return ToDocuments(SearchEntries(BuildQuery("_binderId", binderId.ToString(), null)), extensions, folder);
		}

		public List<DocumentBrief> Search(string searchString, string[] extensions)
		{
			// Search results can come from any binder, so they resolve their folders through a
			// VibeSearch rather than one folder.
			return ToDocuments(SearchEntries(BuildQuery(null, null, searchString)), extensions, new VibeSearch(this));
		}

		protected FolderEntry ReadEntry(VibeDocumentId id)
		{
			try
			{
				return ServiceCall((vibe, token) => vibe.folder_getEntry(token, id.EntryId, true, false));
			}
			catch (DocumentNotFoundException ex)
			{
				// Re-thrown with the full document id, since Call reports no id.
				throw new DocumentNotFoundException(id.ToString(), ex.Message, ex);
			}
		}

		public Document GetDocument(string docId)
		{
			VibeDocumentId id = VibeDocumentId.Parse(docId);
			FolderEntry entry = ReadEntry(id);
			// An entry without a file is treated as a missing document; this check also keeps the
			// VibeDocument constructor from reading a null file.
			if (VibeDocument.FileOf(entry) == null)
			{
				throw new DocumentNotFoundException(docId, "The entry has no file");
			}
			return new VibeDocument(this, entry, new VibeSearch(this));
		}

		internal ICollection<Tag> ReadTags(Int64 entryId)
		{
			Service.Tag[] tags = ServiceCall((vibe, token) => vibe.folder_getEntryTags(token, entryId));
			// A null tag array gives an empty list.
			return (tags ?? new Service.Tag[0]).Select(t => (Tag)new TagImpl(t.id, t.name, t.@public)).ToList();
		}

		public void UpdateDocument(string docId, DocumentUpdate update)
		{
			// The version part of the id is ignored; updates apply to the entry.
			ApplyUpdate(VibeDocumentId.Parse(docId).EntryId, update, true);
		}

		/// <summary>
		/// Sends only what the update carries: title and description in one modify, then tags,
		/// lock and rating each by their own call.
		/// </summary>
		protected void ApplyUpdate(Int64 entryId, DocumentUpdate update, bool withText)
		{
			// Only fields the update marks as modified are sent; withText is false when creation
			// has already set title and description.
			if (withText && (update.IsTitleModified || update.IsDescriptionModified))
			{
				var entry = new FolderEntry() { id = entryId };
				if (update.IsTitleModified)
					entry.title = update.Title;
				if (update.IsDescriptionModified)
					entry.description = ToDescription(update.Description);
				ServiceCall((vibe, token) => vibe.folder_modifyEntry(token, entry));
			}
			if (update.AreTagsModified)
			{
				// Removed tags go before added ones, one call per tag.
				foreach (Tag tag in update.Tags.Removed)
				{
					ServiceCall((vibe, token) => vibe.folder_deleteEntryTag(token, entryId, tag.Id));
				}
				foreach (Tag tag in update.Tags.Added)
				{
					ServiceCall((vibe, token) => vibe.folder_setEntryTag(token, new Service.Tag() { entityId = entryId, name = tag.Label, @public = tag.IsGlobal }));
				}
			}
			if (update.IsLockedModified)
			{
				if (update.Locked)
					ServiceCall((vibe, token) => vibe.folder_reserveEntry(token, entryId));
				else
					ServiceCall((vibe, token) => vibe.folder_unreserveEntry(token, entryId));
			}
			if (update.IsRatingModified)
			{
				ServiceCall((vibe, token) => vibe.folder_setRating(token, entryId, update.Rating));
			}
		}

		protected static Description ToDescription(TextContent text)
		{
			// Html maps to format 1 and every other format to 0.
			return new Description() { text = text.Text, format = text.Format == TextFormat.Html ? 1 : 0 };
		}

		/// <summary>
		/// A file name already used in the folder raises DuplicateFileException for Create, gives
		/// the first free "name (n).ext" for CreateNew, becomes a new version of that document for
		/// CreateVersion, and replaces that document for CreateOverwrite.
		/// </summary>
		public Document CreateDocument(string folderId, string filename, string filepath, DocumentUpdate info, CreateMode mode)
		{
			Int64 binderId = VibeFolderId.Parse(folderId).BinderId;
			info = info ?? new DocumentUpdate();
			// One search lists the folder's entries; the name checks below run against this single
			// snapshot.
			FolderEntry[] entries = SearchEntries(BuildQuery("_binderId", binderId.ToString(), null));
			// File names compare case-insensitively, so "Report.docx" finds an existing
			// "report.DOCX".
			Func<string, FolderEntry> named = name => entries
				.FirstOrDefault(e => VibeDocument.FileOf(e) != null && String.Equals(VibeDocument.FileOf(e).fileName, name, StringComparison.OrdinalIgnoreCase));
			FolderEntry existing = named(filename);

			if (existing != null)
			{
				if (mode == CreateMode.Create)
				{
					throw new DuplicateFileException(filename, "A file with this name already exists", null);
				}
				// The upload becomes a new version of the existing file, the update is applied,
				// and the document is read back from the server.
				if (mode == CreateMode.CreateVersion)
				{
					var id = new VibeDocumentId(existing.id.Value, VibeDocument.FileOf(existing).id);
					_files.SaveFile(id, filepath, null);
					ApplyUpdate(id.EntryId, info, true);
					return GetDocument(id.ToString());
				}
				if (mode == CreateMode.CreateNew)
				{
					string taken = filename;
					// For a taken "report.docx" this tries "report (2).docx", then "report
					// (3).docx", and so on until a name is free in the snapshot.
					for (int n = 2; named(filename) != null; n++)
						filename = String.Format("{0} ({1}){2}", Path.GetFileNameWithoutExtension(taken), n, Path.GetExtension(taken));
				}
				else
				{
					// Every other mode, including CreateOverwrite, deletes the existing entry and
					// then falls through to create a fresh one.
					ServiceCall((vibe, token) => vibe.folder_deleteEntry(token, existing.id.Value));
				}
			}

			// With no library entry definition known, the entry is created with a null definition
			// id.
			DefinitionBrief definition = _definitions.LibraryEntry;
			var entry = new FolderEntry()
			{
				parentBinderId = binderId,
				title = info.IsTitleModified ? info.Title : filename,
				description = info.IsDescriptionModified ? ToDescription(info.Description) : null,
				definitionId = definition == null ? null : definition.id
			};
			// The entry is created first, its file is uploaded under the returned id, and the
			// remaining updates follow; title and description were already set in the new entry.
			Int64 entryId = ServiceCall((vibe, token) => vibe.folder_addEntry(token, entry, null));
			_files.AddFile(entryId, filename, filepath, null);
			ApplyUpdate(entryId, info, false);
			// Read back so the returned document includes its new attachment.
			FolderEntry created = ServiceCall((vibe, token) => vibe.folder_getEntry(token, entryId, true, false));
			return new VibeDocument(this, created, new VibeSearch(this));
		}

		/// <summary>
		/// Opens the current file, the version the id names, or the version whose running number is
		/// versionKey.
		/// </summary>
		public Stream OpenFile(string docId, string versionKey = null)
		{
			VibeDocumentId id = VibeDocumentId.Parse(docId);
			if (versionKey != null)
			{
				// The first version whose running number equals the key is chosen; if none
				// matches, First throws InvalidOperationException.
				id = id.WithVersion(ReadFileVersions(id).First(v => v.versionNumber.ToString() == versionKey).id);
			}
			return _files.GetFile(id);
		}

		/// <summary>
		/// With a version key, a newer server copy raises DocumentModifiedException carrying it.
		/// </summary>
		public void SaveFile(string docId, string path, string versionKey)
		{
			VibeDocumentId id = VibeDocumentId.Parse(docId);
			// A key that is not an integer leaves expected null, so the save is not checked
			// against the server's version.
			Int32? expected = null;
			Int32 number;
			if (versionKey != null && Int32.TryParse(versionKey, out number))
			{
				expected = number;
			}
			try
			{
				// Always saved as the current version, even when docId names an older one.
				_files.SaveFile(id.WithVersion(null), path, expected);
			}
			catch (SaveVersionConflict)
			{
				// The current server copy is read again so that the exception carries it.
				throw new DocumentModifiedException(GetDocument(id.WithVersion(null).ToString()));
			}
		}

		#endregion

		#region Provider: versions

		protected FileVersion[] ReadFileVersions(VibeDocumentId id)
		{
			FileVersions versions = ServiceCall((vibe, token) => vibe.folder_getFileVersionsFromAttachment(token, id.EntryId, id.FileId));
			// A null version array gives an empty list.
			return versions.versions ?? new FileVersion[0];
		}

		public ICollection<Version> GetVersions(string docId)
		{
			// The version part is stripped, so each VibeVersion starts from the document's current
			// id.
			VibeDocumentId id = VibeDocumentId.Parse(docId).WithVersion(null);
			return ReadFileVersions(id).Select(v => (Version)new VibeVersion(this, id, v)).ToList();
		}

		public void DeleteVersion(string versionId)
		{
			VibeDocumentId id = VibeDocumentId.Parse(versionId);
			// The id must carry a version part, which names the version on the server.
			ServiceCall((vibe, token) => vibe.folder_deleteFileVersion(token, id.EntryId, id.VersionId));
		}

		public void UpdateVersion(string versionId, VersionUpdate update)
		{
			VibeDocumentId id = VibeDocumentId.Parse(versionId);
			// Note and status are sent by separate calls, each only when marked modified.
			if (update.IsNoteModified)
			{
				ServiceCall((vibe, token) => vibe.folder_setFileVersionNote(token, id.EntryId, id.VersionId, update.Note.Text));
			}
			if (update.IsStatusModified)
			{
				ServiceCall((vibe, token) => vibe.folder_setFileVersionStatus(token, id.EntryId, id.VersionId, (int)update.Status));
			}
		}

		public void PromoteVersionToCurrent(string versionId)
		{
			VibeDocumentId id = VibeDocumentId.Parse(versionId);
			ServiceCall((vibe, token) => vibe.folder_promoteFileVersionCurrent(token, id.EntryId, id.VersionId));
		}

		/// <summary>
		/// "3.2" gives "4.0"; a label that does not start with a number comes back unchanged.
		/// </summary>
		public string NextMajorVersion(string version)
		{
			int major;
			string[] parts = (version ?? "").Split('.');
			// Null becomes an empty string, whose only part does not parse, so a null label comes
			// back as null.
			if (!Int32.TryParse(parts[0], out major))
			{
				return version;
			}
			return String.Format("{0}.0", major + 1);
		}

		/// <summary>
		/// A version key other than the server's current one raises DocumentModifiedException.
		/// </summary>
		public void IncrementMajorVersion(string docId, string versionKey)
		{
			Document doc = GetDocument(docId);
			// A null key skips the check; otherwise the key must equal the freshly read document's
			// VersionKey.
			if (versionKey != null && versionKey != doc.VersionKey)
			{
				throw new DocumentModifiedException(doc);
			}
			// The id is taken from the re-read document, so any version part in docId is dropped.
			VibeDocumentId id = VibeDocumentId.Parse(doc.Id);
			ServiceCall((vibe, token) => vibe.folder_incrementFileMajorVersion(token, id.EntryId, id.FileId));
		}

		#endregion

		#region Provider: comments

		/// <summary>
		/// The newest max replies, oldest first; newerthan leaves out replies made at or before it.
		/// </summary>
		public List<Comment> ReadComments(string docId, int max, DateTime? newerthan)
		{
			VibeDocumentId id = VibeDocumentId.Parse(docId);
			// Replies are the entries whose parent entry is this document's entry.
			var comments = SearchEntries(BuildQuery("_parentEntryId", id.EntryId.ToString(), null))
				.Select(r => (Comment)new VibeComment(r, this))
				.Where(c => newerthan == null || c.Date > newerthan.Value)
				.OrderBy(c => c.Date).ToList();
			// Skipping all but the last max keeps the newest; for 10 comments and max 3 it skips
			// 7, and a max of 0 gives an empty list.
			return comments.Skip(Math.Max(0, comments.Count - max)).ToList();
		}

		public Comment AddComment(string docId, TextContent comment)
		{
			VibeDocumentId id = VibeDocumentId.Parse(docId);
			// A reply carries an empty title and the comment text as its description.
			var reply = new FolderEntry() { title = "", description = ToDescription(comment) };
			Int64 replyId = ServiceCall((vibe, token) => vibe.folder_addReply(token, id.EntryId, reply, null));
			// Read back by its new id so the returned comment has its server date and author.
			return new VibeComment(ServiceCall((vibe, token) => vibe.folder_getEntry(token, replyId, false, false)), this);
		}

		#endregion

		#region Provider: watches

		public void WatchDocument(string docId, DateTime modified, DocumentChangedEventHandler DocumentChanged)
		{
			AddWatch(new DocumentWatch(VibeDocumentId.Parse(docId), modified, DocumentChanged));
		}

		public void UnwatchDocument(string docId, DocumentChangedEventHandler DocumentChanged)
		{
			VibeDocumentId id = VibeDocumentId.Parse(docId);
			RemoveWatches(w => w.Matches(id, DocumentChanged));
		}

		public void WatchComments(string docId, DateTime modified, CommentsChangedEventHandler CommentsChanged)
		{
			AddWatch(new CommentsWatch(VibeDocumentId.Parse(docId), modified, CommentsChanged));
		}

		public void UnwatchComments(string docId, CommentsChangedEventHandler CommentsChanged)
		{
			VibeDocumentId id = VibeDocumentId.Parse(docId);
			RemoveWatches(w => w.Matches(id, CommentsChanged));
		}

		private void AddWatch(WatchEntry watch)
		{
			lock (_watches)
			{
				_watches.Add(watch);
				// The timer starts with the first watch; its first check comes one WatchInterval
				// later and then repeats at that interval.
				if (_watchTimer == null)
				{
					_watchTimer = new Timer(CheckWatches, null, WatchInterval, WatchInterval);
				}
			}
		}

		private void RemoveWatches(Predicate<WatchEntry> match)
		{
			lock (_watches)
			{
				_watches.RemoveAll(match);
			}
		}

		/// <summary>
		/// Raises a watch's handler when the entry was modified, or a reply was added, after the
		/// time the watch last saw.
		/// </summary>
		protected void CheckWatches(object state)
		{
			WatchEntry[] watches;
			lock (_watches)
			{
				// The list is copied under the lock so that server calls and handlers run without
				// holding it, and watches added during a pass wait for the next tick.
				watches = _watches.ToArray();
			}
			foreach (WatchEntry watch in watches)
			{
				try
				{
					var documentWatch = watch as DocumentWatch;
					var commentsWatch = watch as CommentsWatch;
					if (documentWatch != null)
					{
						Document doc = GetDocument(watch.DocumentId.ToString());
						// Compared in UTC; Modified is moved forward before the handler runs, so
						// each change is reported once.
						DateTime modified = doc.Modified.DateTime.ToUniversalTime();
						if (modified > watch.Modified)
						{
							watch.Modified = modified;
							documentWatch.DocumentChanged(doc);
						}
					}
					else if (commentsWatch != null)
					{
						string docId = watch.DocumentId.ToString();
						List<Comment> comments = ReadComments(docId, Int32.MaxValue, null);
						// With no replies the newest date is DateTime.MinValue, which never
						// exceeds the watch time, so nothing is raised.
						DateTime newest = comments.Count == 0 ? DateTime.MinValue : comments.Max(c => c.Date).ToUniversalTime();
						if (newest > watch.Modified)
						{
							watch.Modified = newest;
							commentsWatch.CommentsChanged(docId, comments);
						}
					}
				}
				catch (Exception ex)
				{
					// A failing watch is logged and the loop goes on with the remaining watches.
					_log.Warn("Watch check failed for " + watch.DocumentId, ex);
				}
			}
		}

		#endregion
	}
}

// Stand-in for a GroupWise server (see Program.cs): the in-memory state and the answer to each call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace GroupWiseServer
{
	class Store
	{
		public static readonly XNamespace T = "http://schemas.novell.com/2005/01/GroupWise/types";
		public static readonly XNamespace M = "http://schemas.novell.com/2005/01/GroupWise/methods";
		public static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

		public static readonly string[] DefaultSeed = {
			"folder 1 - Root Home",
			"folder 2 1 Mailbox Mailbox",
			"folder 3 1 Documents Documents",
			"folder 4 1 Trash Trash",
			"library library Library",
			"document library Welcome.txt Welcome",
			"ref 3 library 1",
		};

		// Status codes; 0 is success.
		const int InvalidLogin = 1, InvalidSession = 2, NotFound = 3, BadRequest = 4;

		class Fault : Exception
		{
			public int Code;
			public Fault(int code, string message) : base(message) { Code = code; }
		}

		class Library
		{
			public string Key, Name;
			public List<Doc> Docs = new List<Doc>();
			public string Id { get { return Key + "@67"; } }
		}

		class Doc
		{
			public Library Lib;
			public uint Number, Current, Official;
			public string Subject, Creator;
			public DateTime Created;
			public List<Ver> Versions = new List<Ver>();
			public string Id { get { return string.Format("{0}:{1}@68", Lib.Key, Number); } }
		}

		class Ver
		{
			public uint Number;
			public string Ext, Creator, Description;
			public byte[] Data = new byte[0];
			public DateTime Created;
			public bool CheckedOut;
		}

		class Folder
		{
			public string Id, Parent, Type, Name;
			public List<Doc> Refs = new List<Doc>();
		}

		class Cursor
		{
			public List<XElement> Items;
			public int Position;
		}

		public Dictionary<string, string> Users = new Dictionary<string, string>();
		Dictionary<string, string> _sessions = new Dictionary<string, string>();
		List<Folder> _folders = new List<Folder>();
		List<Library> _libraries = new List<Library>();
		Dictionary<int, Cursor> _cursors = new Dictionary<int, Cursor>();
		int _lastCursor;

		#region Seed

		public void Seed(string line)
		{
			line = line.Trim();
			if (line.Length == 0 || line[0] == '#')
				return;
			string kind = line.Split(' ', '\t')[0];
			int count = kind == "folder" ? 5 : kind == "user" || kind == "library" ? 3 : 4;
			string[] f = line.Split(new[] { ' ', '\t' }, count, StringSplitOptions.RemoveEmptyEntries);
			if (f.Length < count)
				throw new FormatException("Bad seed line: " + line);
			switch (kind)
			{
				case "user":
					Users[f[1]] = f[2];
					break;
				case "library":
					_libraries.Add(new Library { Key = f[1].Split('@')[0], Name = f[2] });
					break;
				case "folder":
					_folders.Add(new Folder { Id = f[1], Parent = f[2] == "-" ? null : f[2], Type = f[3] == "-" ? null : f[3], Name = f[4] });
					break;
				case "document":
					Doc doc = NewDocument(FindLibrary(f[1]), Path.GetFileNameWithoutExtension(f[2]), Path.GetExtension(f[2]).TrimStart('.'), "admin");
					doc.Versions[0].Data = System.Text.Encoding.UTF8.GetBytes(f[3]);
					break;
				case "version":
					Doc versioned = FindDocument(string.Format("{0}:{1}", f[1], f[2]));
					Ver last = versioned.Versions.Last();
					versioned.Current = last.Number + 1;
					versioned.Versions.Add(new Ver { Number = versioned.Current, Ext = last.Ext, Creator = "admin", Created = DateTime.UtcNow, Data = System.Text.Encoding.UTF8.GetBytes(f[3]) });
					break;
				case "ref":
					FindFolder(f[1]).Refs.Add(FindDocument(string.Format("{0}:{1}", f[2], f[3])));
					break;
				default:
					throw new FormatException("Bad seed line: " + line);
			}
		}

		#endregion

		#region Lookups

		public static XElement Child(XElement e, string name)
		{
			return e == null ? null : e.Elements().FirstOrDefault(c => name == null || c.Name.LocalName == name);
		}

		public static string Value(XElement e, string name)
		{
			XElement c = Child(e, name);
			return c == null ? null : c.Value;
		}

		Library FindLibrary(string id)
		{
			string key = (id ?? "").Split('@')[0];
			Library lib = _libraries.FirstOrDefault(l => l.Key == key);
			if (lib == null)
				throw new Fault(NotFound, "No such library: " + id);
			return lib;
		}

		Folder FindFolder(string id)
		{
			Folder folder = _folders.FirstOrDefault(f => f.Id == id);
			if (folder == null)
				throw new Fault(NotFound, "No such folder: " + id);
			return folder;
		}

		/// <summary>Finds the document of an id "library:number@68" or "library:number:version@69".</summary>
		Doc FindDocument(string id)
		{
			string[] parts = (id ?? "").Split('@')[0].Split(':');
			uint number;
			Library lib = FindLibrary(parts[0]);
			Doc doc = parts.Length > 1 && uint.TryParse(parts[1], out number) ? lib.Docs.FirstOrDefault(d => d.Number == number) : null;
			if (doc == null)
				throw new Fault(NotFound, "No such document: " + id);
			return doc;
		}

		static Ver FindVersion(Doc doc, string version)
		{
			uint number;
			if (version == "current")
				number = doc.Current;
			else if (version == "official")
				number = doc.Official;
			else if (!uint.TryParse(version, out number))
				number = 0;
			Ver ver = doc.Versions.FirstOrDefault(v => v.Number == number);
			if (ver == null)
				throw new Fault(NotFound, string.Format("No version {0} of document {1}", version, doc.Id));
			return ver;
		}

		Ver FindVersion(string id)
		{
			string[] parts = (id ?? "").Split('@')[0].Split(':');
			return FindVersion(FindDocument(id), parts.Length > 2 ? parts[2] : null);
		}

		Doc NewDocument(Library lib, string subject, string ext, string user)
		{
			var doc = new Doc { Lib = lib, Number = lib.Docs.Count == 0 ? 1 : lib.Docs.Max(d => d.Number) + 1, Current = 1, Official = 1, Subject = subject, Creator = user, Created = DateTime.UtcNow };
			doc.Versions.Add(new Ver { Number = 1, Ext = ext, Creator = user, Created = doc.Created });
			lib.Docs.Add(doc);
			return doc;
		}

		#endregion

		#region Items

		static XElement E(string name, object value)
		{
			return value == null ? null : new XElement(T + name, value is DateTime ? XmlConvert.ToString((DateTime) value, XmlDateTimeSerializationMode.Utc) : value);
		}

		static XElement Typed(string type, params object[] content)
		{
			return new XElement(M + "item", new XAttribute(Xsi + "type", "t:" + type), content);
		}

		static XElement User(string name, string user)
		{
			return user == null ? null : new XElement(T + name, E("displayName", user), E("email", user), E("uuid", user));
		}

		static XElement LibraryRef(Library lib)
		{
			return new XElement(T + "library", E("displayName", lib.Name), E("email", lib.Id));
		}

		static XElement DocumentItem(Doc doc)
		{
			Ver current = FindVersion(doc, "current");
			return Typed("Document", E("id", doc.Id), E("modified", current.Created), E("container", doc.Lib.Id), E("created", doc.Created),
				E("subject", doc.Subject), LibraryRef(doc.Lib), E("documentNumber", doc.Number), User("author", current.Creator), User("creator", doc.Creator),
				E("officialVersion", doc.Official), E("currentVersion", doc.Current), E("filename", current.Ext));
		}

		static XElement VersionItem(Doc doc, Ver ver)
		{
			return Typed("Version", E("id", string.Format("{0}:{1}:{2}@69", doc.Lib.Key, doc.Number, ver.Number)), E("created", ver.Created),
				LibraryRef(doc.Lib), E("documentNumber", doc.Number), User("versionCreator", ver.Creator), E("versionNumber", ver.Number),
				E("versionDescription", ver.Description), E("fileSize", ver.Data.Length), E("filename", ver.Ext));
		}

		static XElement ReferenceItem(Doc doc)
		{
			Ver current = FindVersion(doc, "current");
			return Typed("DocumentRef", E("modified", current.Created), E("created", doc.Created), E("subject", doc.Subject), LibraryRef(doc.Lib),
				E("documentNumber", doc.Number), E("versionNumber", doc.Current), User("author", current.Creator), User("creator", doc.Creator),
				E("officialVersion", doc.Official), E("currentVersion", doc.Current), E("filename", current.Ext));
		}

		/// <summary>
		/// The items a container holds: a folder's document references, a document's versions or a
		/// library's documents.
		/// </summary>
		IEnumerable<XElement> Contents(string container)
		{
			if (_folders.Any(f => f.Id == container))
				return FindFolder(container).Refs.Select(ReferenceItem);
			if (container != null && container.EndsWith("@68"))
			{
				Doc doc = FindDocument(container);
				return doc.Versions.Select(v => VersionItem(doc, v));
			}
			return FindLibrary(container).Docs.Select(DocumentItem);
		}

		/// <summary>
		/// Whether an item passes a filter element: groups combine with "and"/"or", an entry compares
		/// one field ("@type" is the item's type) with "eq", ignoring case.
		/// </summary>
		static bool Matches(XElement filter, XElement item)
		{
			if (filter == null)
				return true;
			string op = Value(filter, "op");
			var parts = filter.Elements().Where(e => e.Name.LocalName == "element");
			if (op == "and")
				return parts.All(p => Matches(p, item));
			if (op == "or")
				return parts.Any(p => Matches(p, item));
			if (op != "eq")
				throw new Fault(BadRequest, "Unsupported filter operation: " + op);
			string field = Value(filter, "field");
			string actual = field == "@type" ? item.Attribute(Xsi + "type").Value.Substring(2) : Value(item, field);
			return string.Equals(actual, Value(filter, "value"), StringComparison.OrdinalIgnoreCase);
		}

		IEnumerable<XElement> Search(XElement request)
		{
			XElement filter = Child(Child(request, "filter"), "element");
			return Contents(Value(request, "container")).Where(i => Matches(filter, i)).ToList();
		}

		#endregion

		/// <summary>
		/// Answers one call: the response element with its status; every call but login needs the
		/// session that login handed out.
		/// </summary>
		public XElement Handle(string op, XElement request, string session)
		{
			var content = new List<object>();
			int code = 0;
			string description = null;
			try
			{
				if (op != "loginRequest" && (session == null || !_sessions.ContainsKey(session)))
					throw new Fault(InvalidSession, "Invalid session");
				content.AddRange(Answer(op, request, session));
			}
			catch (Fault f)
			{
				content.Clear();
				code = f.Code;
				description = f.Message;
			}
			content.Add(new XElement(M + "status", E("code", code), E("description", description)));
			return new XElement(M + op.Replace("Request", "Response"), content);
		}

		IEnumerable<object> Answer(string op, XElement request, string session)
		{
			switch (op)
			{
				case "loginRequest":
				{
					XElement auth = Child(request, "auth");
					string user = Value(auth, "username"), password;
					if (user == null || !Users.TryGetValue(user, out password) || password != Value(auth, "password"))
						throw new Fault(InvalidLogin, "Invalid user name or password");
					string id = Guid.NewGuid().ToString("N");
					_sessions[id] = user;
					return new object[] { new XElement(M + "session", id), new XElement(M + "userinfo", E("name", user), E("email", user), E("uuid", user)) };
				}
				case "logoutRequest":
					_sessions.Remove(session);
					return new object[0];
				case "getFolderListRequest":
				{
					// "folders" lists the whole tree, a folder id every folder below it.
					string parent = Value(request, "parent");
					var below = new List<Folder>();
					if (parent == "folders")
						below.AddRange(_folders);
					else
					{
						for (var level = new List<string> { FindFolder(parent).Id }; level.Count > 0; )
						{
							var children = _folders.Where(f => level.Contains(f.Parent)).ToList();
							below.AddRange(children);
							level = children.Select(f => f.Id).ToList();
						}
					}
					return new object[] { new XElement(M + "folders", below.Select(f => new XElement(M + "folder",
						new XAttribute(Xsi + "type", f.Type == null ? "t:Folder" : "t:SystemFolder"), E("id", f.Id), E("name", f.Name), E("parent", f.Parent), E("folderType", f.Type)))) };
				}
				case "getLibraryListRequest":
					return new object[] { new XElement(M + "libraries", _libraries.Select(l => new XElement(M + "library", E("id", l.Id), E("name", l.Name)))) };
				case "getItemRequest":
					return new object[] { DocumentItem(FindDocument(Value(request, "id"))) };
				case "getItemsRequest":
				{
					int count = int.Parse(Value(request, "count") ?? "-1");
					var items = Search(request);
					return new object[] { new XElement(M + "items", count < 0 ? items : items.Take(count)) };
				}
				case "getLibraryItemRequest":
				{
					if (Value(request, "documentNumber") == null)
						throw new Fault(BadRequest, "documentNumber is required");
					Doc doc = FindDocument(FindLibrary(Value(request, "library")).Key + ":" + Value(request, "documentNumber"));
					return new object[] { VersionItem(doc, FindVersion(doc, Value(request, "versionNumber") ?? "current")) };
				}
				case "streamedSearchRequest":
				{
					// Pages through the hits: each page starts after the last hit id of the one before.
					var hits = Search(request);
					string last = Value(request, "lastHitId");
					if (last != null)
						hits = hits.SkipWhile(i => Value(i, "id") != last).Skip(1);
					var page = hits.Take(int.Parse(Value(request, "count"))).ToList();
					return new object[] { new XElement(M + "items", page), page.Count == 0 ? null : new XElement(M + "lastHitId", Value(page.Last(), "id")) };
				}
				case "createCursorRequest":
					_cursors[++_lastCursor] = new Cursor { Items = Search(request).ToList() };
					return new object[] { new XElement(M + "cursor", _lastCursor) };
				case "readCursorRequest":
				{
					Cursor cursor;
					if (!_cursors.TryGetValue(int.Parse(Value(request, "cursor")), out cursor))
						throw new Fault(NotFound, "No such cursor");
					var page = cursor.Items.Skip(cursor.Position).Take(int.Parse(Value(request, "count"))).ToList();
					page.ForEach(i => i.Name = T + "item");
					var list = new XElement(M + "items", new XAttribute("offset", cursor.Position), new XAttribute("count", page.Count), page);
					cursor.Position += page.Count;
					return new object[] { list };
				}
				case "destroyCursorRequest":
					if (!_cursors.Remove(int.Parse(Value(request, "cursor"))))
						throw new Fault(NotFound, "No such cursor");
					return new object[0];
				case "createItemRequest":
				{
					XElement item = Child(request, "item");
					if (item.Attribute(Xsi + "type") == null || !item.Attribute(Xsi + "type").Value.EndsWith("Document"))
						throw new Fault(BadRequest, "Only documents can be created");
					Doc doc = NewDocument(FindLibrary(Value(Child(item, "library"), "email")), Value(item, "subject"), Value(item, "filename"), _sessions[session]);
					return new object[] { new XElement(M + "id", doc.Id) };
				}
				case "modifyItemRequest":
				{
					Ver ver = FindVersion(Value(request, "id"));
					XElement update = Child(Child(request, "updates"), "update");
					ver.Ext = Value(update, "filename") ?? ver.Ext;
					ver.Description = Value(update, "versionDescription") ?? ver.Description;
					return new object[0];
				}
				case "updateVersionStatusRequest":
				{
					Ver ver = FindVersion(Value(request, "id"));
					string data = Value(Child(request, "part"), "data");
					switch (Value(request, "event"))
					{
						case "checkOut":
							ver.CheckedOut = true;
							break;
						case "checkIn":
							if (!ver.CheckedOut)
								throw new Fault(BadRequest, "Version is not checked out");
							ver.CheckedOut = false;
							if (data != null)
								ver.Data = Convert.FromBase64String(data);
							return new object[0];
						case "viewed":
							break;
						default:
							throw new Fault(BadRequest, "Unsupported event: " + Value(request, "event"));
					}
					return new object[] { new XElement(M + "part", E("data", Convert.ToBase64String(ver.Data))) };
				}
				default:
					throw new Fault(BadRequest, "Unsupported operation: " + op);
			}
		}
	}
}

// Stand-in for a Vibe/Filr server (no real one can be had here). Serves, on 127.0.0.1, the SOAP
// operations VibeProvider calls (literal RPC, as Mono's WCF client sends them) and the REST file
// paths of VibeRestFileApi, from in-memory state seeded from the command line or a seed file.
// Usage: VibeServer <port> <seed.xml | inline seed XML>
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace VibeServer
{
	class Program
	{
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
		static readonly XNamespace WsNs = "http://ws.remoting.teaming.kablink.org/v1";
		static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
		static Store _store;
		static string _base;

		static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: VibeServer <port> <seed.xml | seed XML>");
				return 2;
			}
			string seed = args[1].TrimStart().StartsWith("<") ? args[1] : File.ReadAllText(args[1]);
			_store = Store.Load(XElement.Parse(seed));
			_base = "http://127.0.0.1:" + int.Parse(args[0]) + "/";
			var listener = new HttpListener();
			listener.Prefixes.Add(_base);
			listener.Start();
			Console.WriteLine("Listening on " + _base);
			while (true)
			{
				var ctx = listener.GetContext();
				ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
			}
		}

		static void Handle(HttpListenerContext ctx)
		{
			try
			{
				var user = Authenticate(ctx.Request);
				if (user == null)
				{
					ctx.Response.StatusCode = 401;
					ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"Vibe\"");
					Write(ctx.Response, "text/plain", Encoding.UTF8.GetBytes("Unauthorized"));
					return;
				}
				// The raw path, as Mono's Url unescapes '#' and cuts the name there.
				string path = ctx.Request.RawUrl.Split('?')[0];
				lock (_store.Lock)
				{
					if (path == "/soap")
						HandleSoap(ctx, user);
					else
						HandleRest(ctx, user, path);
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex);
				try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch { }
			}
		}

		/// <summary>HTTP Basic credentials checked against the users; null means send a challenge.</summary>
		static User Authenticate(HttpListenerRequest req)
		{
			string header = req.Headers["Authorization"];
			if (header == null || !header.StartsWith("Basic ")) return null;
			string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(new[] { ':' }, 2);
			return _store.Users.FirstOrDefault(u => u.Name == pair[0] && pair.Length == 2 && u.Password == pair[1]);
		}

		static void Write(HttpListenerResponse resp, string contentType, byte[] body)
		{
			resp.ContentType = contentType;
			resp.ContentLength64 = body.Length;
			resp.OutputStream.Write(body, 0, body.Length);
			resp.Close();
		}

		#region REST

		static void HandleRest(HttpListenerContext ctx, User user, string path)
		{
			var req = ctx.Request;
			string[] p = path.Split('/').Select(Uri.UnescapeDataString).ToArray();
			try
			{
				if (req.HttpMethod == "GET" && path.StartsWith("/rest/v1/file/id/"))
				{
					string fileId = p[5];
					var owner = _store.Users.FirstOrDefault(u => u.PhotoId == fileId && u.Photo != null);
					Write(ctx.Response, "application/octet-stream", owner != null ? owner.Photo : _store.EntryByFileId(fileId).Current.Bytes);
				}
				else if (req.HttpMethod == "GET" && path.StartsWith("/rest/v1/fileVersion/id/"))
				{
					var entry = _store.Entries.FirstOrDefault(e => e.Versions.Any(v => v.Id == p[5]));
					if (entry == null) throw new VibeError("FILE_VERSION_NOT_FOUND", "No version " + p[5]);
					Write(ctx.Response, "application/octet-stream", _store.VersionById(entry, p[5]).Bytes);
				}
				else if (req.HttpMethod == "POST" && path.StartsWith("/rest/v1/file/id/"))
				{
					string last = req.QueryString["lastVersionNumber"];
					_store.SaveFile(_store.EntryByFileId(p[5]), ReadBody(req), last == null ? (int?)null : int.Parse(last), user);
					Write(ctx.Response, "application/xml", Encoding.UTF8.GetBytes("<ok/>"));
				}
				else if (req.HttpMethod == "POST" && path.StartsWith("/rest/v1/file/name/folderEntry/"))
				{
					var entry = _store.EntryById(long.Parse(p[6]));
					_store.CheckReservation(entry, user);
					_store.AddFile(entry, p[7], ReadBody(req), user);
					Write(ctx.Response, "application/xml", Encoding.UTF8.GetBytes("<ok/>"));
				}
				else
				{
					throw new VibeError("NOT_FOUND", "No such resource: " + path);
				}
			}
			catch (VibeError err)
			{
				ctx.Response.StatusCode = err.Status;
				var info = new XElement("errorInfo", new XElement("code", err.Code), new XElement("message", err.Message));
				Write(ctx.Response, "application/xml", Encoding.UTF8.GetBytes(info.ToString()));
			}
		}

		static byte[] ReadBody(HttpListenerRequest req)
		{
			var mem = new MemoryStream();
			req.InputStream.CopyTo(mem);
			return mem.ToArray();
		}

		#endregion

		#region SOAP

		static void HandleSoap(HttpListenerContext ctx, User user)
		{
			XElement op;
			using (var reader = new StreamReader(ctx.Request.InputStream))
			{
				op = XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body").Elements().First();
			}
			string name = op.Name.LocalName;
			XElement response = new XElement(WsNs + (name + "Response"));
			int status = 200;
			try
			{
				object result = Dispatch(name, op, user);
				if (result != null)
				{
					var ret = new XElement(WsNs + (name + "Return"));
					if (result is XElement) ret.Add(((XElement)result).Elements());
					else ret.Value = result is DateTime ? XmlConvert.ToString((DateTime)result, XmlDateTimeSerializationMode.Utc) : result.ToString();
					response.Add(ret);
				}
			}
			catch (VibeError err)
			{
				status = 500;
				response = new XElement(Soap + "Fault", new XElement("faultcode", "soapenv:Server"), new XElement("faultstring", err.Code + ": " + err.Message));
			}
			var env = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soapenv", Soap), new XElement(Soap + "Body", response));
			ctx.Response.StatusCode = status;
			Write(ctx.Response, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(env.ToString(SaveOptions.DisableFormatting)));
		}

		static string Arg(XElement op, string name)
		{
			var e = op.Elements().FirstOrDefault(x => x.Name.LocalName == name);
			return e == null || e.Attribute(Xsi + "nil") != null ? null : e.Value;
		}

		static XElement Part(XElement e, string name)
		{
			return e == null ? null : e.Elements().FirstOrDefault(x => x.Name.LocalName == name);
		}

		static long L(XElement op, string name) { return long.Parse(Arg(op, name)); }

		/// <summary>Runs one operation; returns a value, an XElement whose children form the result, or null for void.</summary>
		static object Dispatch(string name, XElement op, User user)
		{
			var s = _store;
			switch (name)
			{
			case "profile_getUserByName":
				return UserXml(s.UserByName(Arg(op, "userName")));
			case "profile_getUser":
				return UserXml(s.UserById(L(op, "userId")));
			case "definition_getDefinitionByName":
				// Any name gets a definition here, with an id built from that name. A real server
				// looks the name up among the definitions it holds.
				return new XElement("d", Ws("id", "def" + Arg(op, "name")), Ws("name", Arg(op, "name")));
			case "search_getWorkspaceTreeAsXML":
				return BinderXml(s.BinderById(L(op, "binderId")), int.Parse(Arg(op, "levels"))).ToString(SaveOptions.DisableFormatting);
			case "search_getFolderEntries":
				return new XElement("c", Ws("entries", Search(XElement.Parse(Arg(op, "query"))).Select(e => EntryXml(e, "FolderEntry"))));
			case "folder_getEntry":
				return EntryXml(s.EntryById(L(op, "entryId")), "e");
			case "folder_addEntry":
			{
				var entry = Part(op, "entry");
				return AddEntry(long.Parse(Arg(entry, "parentBinderId")), entry, null, user).Id;
			}
			case "folder_addReply":
			{
				var parent = s.EntryById(L(op, "parentEntryId"));
				return AddEntry(parent.BinderId, Part(op, "reply"), parent.Id, user).Id;
			}
			case "folder_modifyEntry":
			{
				var update = Part(op, "entry");
				var entry = s.EntryById(long.Parse(Arg(update, "id")));
				s.CheckReservation(entry, user);
				if (Arg(update, "title") != null) entry.Title = Arg(update, "title");
				var desc = Part(update, "description");
				if (desc != null)
				{
					entry.Description = Arg(desc, "text") ?? "";
					entry.DescriptionFormat = int.Parse(Arg(desc, "format") ?? "0");
				}
				s.Touch(entry, user);
				return entry.Modified;
			}
			case "folder_deleteEntry":
			{
				var entry = s.EntryById(L(op, "entryId"));
				s.CheckReservation(entry, user);
				s.Entries.RemoveAll(e => e == entry || e.ParentEntryId == entry.Id);
				return null;
			}
			case "folder_getEntryTags":
				return new XElement("t", s.EntryById(L(op, "entryId")).Tags.Select(t =>
					Ws("Tag", Ws("entityId", L(op, "entryId")), Ws("id", t[0]), Ws("name", t[1]), Ws("public", t[2]))));
			case "folder_setEntryTag":
			{
				var tag = Part(op, "tag");
				var entry = s.EntryById(long.Parse(Arg(tag, "entityId")));
				entry.Tags.Add(new[] { "t" + s.NextId(), Arg(tag, "name"), Arg(tag, "public") ?? "false" });
				s.Touch(entry, user);
				return null;
			}
			case "folder_deleteEntryTag":
			{
				var entry = s.EntryById(L(op, "entryId"));
				entry.Tags.RemoveAll(t => t[0] == Arg(op, "tagId"));
				s.Touch(entry, user);
				return null;
			}
			case "folder_reserveEntry":
			case "folder_unreserveEntry":
			{
				var entry = s.EntryById(L(op, "entryId"));
				s.CheckReservation(entry, user);
				entry.ReservedBy = name == "folder_reserveEntry" ? user.Id : (long?)null;
				s.Touch(entry, user);
				return null;
			}
			case "folder_setRating":
			{
				var entry = s.EntryById(L(op, "entryId"));
				entry.Ratings[user.Id] = L(op, "value");
				s.Touch(entry, user);
				return null;
			}
			case "folder_getFileVersionsFromAttachment":
			{
				var entry = s.EntryById(L(op, "entryId"));
				if (entry.FileId != Arg(op, "attachmentId")) throw new VibeError("FILE_NOT_FOUND", "No file " + Arg(op, "attachmentId"));
				return new XElement("v", Ws("versions", Enumerable.Reverse(entry.Versions).Select(v => Ws("FileVersion",
					Ws("id", v.Id), Ws("length", v.Bytes.Length), Ws("majorVersion", v.Major), Ws("minorVersion", v.Minor),
					TimestampXml("modification", v.Date, v.By), Ws("note", v.Note), Ws("status", v.Status), Ws("versionNumber", v.Number)))));
			}
			case "folder_setFileVersionNote":
			case "folder_setFileVersionStatus":
			{
				var entry = s.EntryById(L(op, "entryId"));
				var version = s.VersionById(entry, Arg(op, "fileVersionId"));
				if (name == "folder_setFileVersionNote") version.Note = Arg(op, "note") ?? "";
				else version.Status = int.Parse(Arg(op, "status"));
				s.Touch(entry, user);
				return null;
			}
			case "folder_promoteFileVersionCurrent":
			{
				var entry = s.EntryById(L(op, "entryId"));
				s.SaveFile(entry, s.VersionById(entry, Arg(op, "fileVersionId")).Bytes, null, user);
				return null;
			}
			case "folder_deleteFileVersion":
			{
				var entry = s.EntryById(L(op, "entryId"));
				var version = s.VersionById(entry, Arg(op, "fileVersionId"));
				if (version == entry.Current) throw new VibeError("ACCESS_DENIED", "The current version cannot be deleted", 403);
				entry.Versions.Remove(version);
				s.Touch(entry, user);
				return null;
			}
			case "folder_incrementFileMajorVersion":
			{
				var entry = s.EntryById(L(op, "entryId"));
				s.CheckReservation(entry, user);
				entry.Current.Major++;
				entry.Current.Minor = 0;
				s.Touch(entry, user);
				return null;
			}
			default:
				// Any operation not listed above gets a SOAP fault here, while a real Vibe server
				// supports a wider set of operations.
				throw new VibeError("UNSUPPORTED", "Operation not supported by the stand-in: " + name, 500);
			}
		}

		/// <summary>An element in the service namespace (where Mono's client reads result members).</summary>
		static XElement Ws(string name, params object[] content)
		{
			return new XElement(WsNs + name, content.Select(c => c is bool ? ((bool)c ? "true" : "false") : c));
		}

		static Entry AddEntry(long binderId, XElement entry, long? parentEntryId, User user)
		{
			var desc = Part(entry, "description");
			return _store.AddEntry(binderId, Arg(entry, "title"), desc == null ? "" : Arg(desc, "text"),
				desc == null ? 0 : int.Parse(Arg(desc, "format") ?? "0"), parentEntryId, user);
		}

		/// <summary>
		/// The query is &lt;QUERY&gt;&lt;AND&gt; with FIELD conditions (_binderId, _parentEntryId) and free
		/// TERMS matched in title, file name and description; without _parentEntryId, replies are left out.
		/// </summary>
		static System.Collections.Generic.IEnumerable<Entry> Search(XElement query)
		{
			var and = query.Element("AND") ?? query;
			var fields = and.Elements("FIELD").ToDictionary(f => (string)f.Attribute("fieldname"), f => (string)f.Element("TERMS"));
			var terms = and.Elements("TERMS").Select(t => t.Value.ToLowerInvariant()).ToList();
			string parent;
			fields.TryGetValue("_parentEntryId", out parent);
			return _store.Entries.Where(e =>
				(parent == null ? e.ParentEntryId == null : e.ParentEntryId == long.Parse(parent)) &&
				(!fields.ContainsKey("_binderId") || e.BinderId == long.Parse(fields["_binderId"])) &&
				terms.All(t => (e.Title + " " + e.FileName + " " + e.Description).ToLowerInvariant().Contains(t))).ToList();
		}

		static XElement TimestampXml(string name, DateTime date, User by)
		{
			return Ws(name, Ws("date", XmlConvert.ToString(date, XmlDateTimeSerializationMode.Utc)), Ws("principal", by.Name), Ws("principalId", by.Id));
		}

		static XElement EntryXml(Entry e, string name)
		{
			var x = Ws(name,
				TimestampXml("creation", e.Created, e.Creator),
				Ws("description", Ws("format", e.DescriptionFormat), Ws("text", e.Description)),
				Ws("id", e.Id), TimestampXml("modification", e.Modified, e.Modifier),
				Ws("parentBinderId", e.BinderId), Ws("permaLink", _base + "entry/" + e.Id),
				Ws("title", e.Title));
			if (e.Ratings.Count > 0)
				x.Add(Ws("averageRating", Ws("averageRating", e.Ratings.Values.Average()), Ws("ratingCount", e.Ratings.Count)));
			if (e.FileId != null)
			{
				var cur = e.Current;
				x.Add(Ws("attachmentsField", Ws("attachments", Ws("Attachment",
					TimestampXml("creation", e.Versions[0].Date, e.Versions[0].By), Ws("fileName", e.FileName),
					Ws("href", _base + "rest/v1/file/id/" + e.FileId), Ws("id", e.FileId), Ws("length", cur.Bytes.Length),
					Ws("majorVersion", cur.Major), Ws("minorVersion", cur.Minor), TimestampXml("modification", cur.Date, cur.By),
					Ws("versionNumber", cur.Number)))));
			}
			if (e.ReservedBy != null)
				x.Add(Ws("reservedBy", e.ReservedBy.Value));
			return x;
		}

		static XElement UserXml(User u)
		{
			var x = Ws("u", Ws("id", u.Id), Ws("permaLink", _base + "workspace/" + u.WorkspaceId),
				Ws("title", u.Title), Ws("emailAddress", u.Email), Ws("name", u.Name));
			if (u.Photo != null)
			{
				x.AddFirst(Ws("attachmentsField", Ws("attachments", Ws("Attachment", Ws("fileName", u.PhotoName), Ws("id", u.PhotoId), Ws("length", u.Photo.Length)))));
				x.Add(Ws("customStringArrayFields", Ws("CustomStringArrayField", Ws("name", "picture"), Ws("values", Ws("string", u.PhotoName)))));
			}
			x.Add(Ws("customStringFields", u.Fields.Select(f => Ws("CustomStringField", Ws("name", f.Key), Ws("value", f.Value)))));
			if (u.WorkspaceId != null)
				x.Add(Ws("workspaceId", u.WorkspaceId.Value));
			return x;
		}

		/// <summary>The binder with its child binders down to the given depth.</summary>
		static XElement BinderXml(Binder b, int levels)
		{
			var children = _store.Binders.Where(c => c.ParentId == b.Id).ToList();
			var x = new XElement("binder", new XAttribute("id", b.Id), new XAttribute("parentId", b.ParentId), new XAttribute("title", b.Title),
				new XAttribute("type", b.Type), new XAttribute("path", _store.PathOf(b)), new XAttribute("hasChildren", children.Count > 0 ? "true" : "false"));
			if (levels > 0)
				x.Add(children.Select(c => BinderXml(c, levels - 1)));
			return x;
		}

		#endregion
	}
}

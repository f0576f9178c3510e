// Stand-in for a Vibe/Filr server (no real one can be had here): the in-memory state it serves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace VibeServer
{
	/// <summary>An error the server reports: a code (also the SOAP fault's prefix) and an HTTP status.</summary>
	class VibeError : Exception
	{
		public readonly string Code;
		public readonly int Status;
		public VibeError(string code, string message, int status = 404) : base(message) { Code = code; Status = status; }
	}

	class User
	{
		public long Id; public string Name, Title, Password, Email; public long? WorkspaceId;
		public string PhotoName; public byte[] Photo;
		public Dictionary<string, string> Fields = new Dictionary<string, string>();
		public string PhotoId { get { return "p" + Id; } }
	}

	class Binder
	{
		public long Id, ParentId; public string Title, Type;
	}

	class Version
	{
		public string Id; public int Number, Major, Minor, Status; public byte[] Bytes; public string Note = "";
		public DateTime Date; public User By;
	}

	class Entry
	{
		public long Id, BinderId; public long? ParentEntryId, ReservedBy;
		public string Title, Description = ""; public int DescriptionFormat;
		public User Creator, Modifier; public DateTime Created, Modified;
		public string FileId, FileName; public List<Version> Versions = new List<Version>();
		public List<string[]> Tags = new List<string[]>(); // id, name, public
		public Dictionary<long, long> Ratings = new Dictionary<long, long>();
		public Version Current { get { return Versions.LastOrDefault(); } }
	}

	/// <summary>Users, binders, entries with files and versions, replies, tags, ratings and reservations.</summary>
	class Store
	{
		public readonly object Lock = new object();
		public List<User> Users = new List<User>();
		public List<Binder> Binders = new List<Binder>();
		public List<Entry> Entries = new List<Entry>();
		long _nextId = 1000;
		DateTime _last = DateTime.MinValue;

		public long NextId() { return _nextId++; }

		/// <summary>A strictly increasing UTC time, so every change is seen as newer.</summary>
		public DateTime Now()
		{
			var now = DateTime.UtcNow;
			_last = now > _last ? now : _last.AddMilliseconds(1);
			return _last;
		}

		/// <summary>
		/// Seed: &lt;vibe&gt; with &lt;user id name title password email workspaceId photo photoContent department jobTitle
		/// location manager mobilePhone workPhone skypeId/&gt;,
		/// &lt;binder id parentId title type/&gt; and &lt;entry id binderId title fileName content creator description/&gt;.
		/// </summary>
		public static Store Load(XElement seed)
		{
			var s = new Store();
			foreach (var u in seed.Elements("user"))
			{
				s.Users.Add(new User {
					Id = (long)u.Attribute("id"), Name = (string)u.Attribute("name"), Title = (string)u.Attribute("title"),
					Password = (string)u.Attribute("password"), Email = (string)u.Attribute("email"), WorkspaceId = (long?)u.Attribute("workspaceId"),
					PhotoName = (string)u.Attribute("photo"),
					Photo = u.Attribute("photoContent") == null ? null : Convert.FromBase64String((string)u.Attribute("photoContent")) });
				foreach (var field in new[] { "department", "jobTitle", "location", "manager", "mobilePhone", "workPhone", "skypeId" })
					if (u.Attribute(field) != null) s.Users.Last().Fields[field] = (string)u.Attribute(field);
			}
			foreach (var b in seed.Elements("binder"))
				s.Binders.Add(new Binder { Id = (long)b.Attribute("id"), ParentId = (long?)b.Attribute("parentId") ?? -1,
					Title = (string)b.Attribute("title"), Type = (string)b.Attribute("type") ?? "folder" });
			foreach (var e in seed.Elements("entry"))
			{
				var creator = s.UserByName((string)e.Attribute("creator"));
				var entry = s.AddEntry((long)e.Attribute("binderId"), (string)e.Attribute("title"), (string)e.Attribute("description") ?? "", 0, null, creator, (long)e.Attribute("id"));
				if (e.Attribute("fileName") != null)
					s.AddFile(entry, (string)e.Attribute("fileName"), Encoding.UTF8.GetBytes((string)e.Attribute("content") ?? ""), creator);
			}
			return s;
		}

		public User UserByName(string name)
		{
			var u = Users.FirstOrDefault(x => x.Name == name);
			if (u == null) throw new VibeError("USER_NOT_FOUND", "No user named " + name);
			return u;
		}

		public User UserById(long id)
		{
			var u = Users.FirstOrDefault(x => x.Id == id);
			if (u == null) throw new VibeError("USER_NOT_FOUND", "No user with id " + id);
			return u;
		}

		public Binder BinderById(long id)
		{
			var b = Binders.FirstOrDefault(x => x.Id == id);
			if (b == null) throw new VibeError("BINDER_NOT_FOUND", "No binder with id " + id);
			return b;
		}

		public string PathOf(Binder b)
		{
			var parent = Binders.FirstOrDefault(x => x.Id == b.ParentId);
			return (parent == null ? "" : PathOf(parent)) + "/" + b.Title;
		}

		public Entry EntryById(long id)
		{
			var e = Entries.FirstOrDefault(x => x.Id == id);
			if (e == null) throw new VibeError("ENTRY_NOT_FOUND", "No entry with id " + id);
			return e;
		}

		public Entry EntryByFileId(string fileId)
		{
			var e = Entries.FirstOrDefault(x => x.FileId == fileId);
			if (e == null) throw new VibeError("FILE_NOT_FOUND", "No file with id " + fileId);
			return e;
		}

		public Entry AddEntry(long binderId, string title, string description, int format, long? parentEntryId, User creator, long? id = null)
		{
			BinderById(binderId);
			var now = Now();
			var e = new Entry { Id = id ?? NextId(), BinderId = binderId, ParentEntryId = parentEntryId, Title = title ?? "",
				Description = description ?? "", DescriptionFormat = format, Creator = creator, Modifier = creator, Created = now, Modified = now };
			Entries.Add(e);
			return e;
		}

		public void Touch(Entry e, User by)
		{
			e.Modified = Now();
			e.Modifier = by;
		}

		public void CheckReservation(Entry e, User by)
		{
			if (e.ReservedBy != null && e.ReservedBy != by.Id)
				throw new VibeError("ENTRY_RESERVED", "The entry is reserved by another user", 409);
		}

		/// <summary>Attaches a file to an entry; a name already used by another entry of the binder is refused.</summary>
		public void AddFile(Entry e, string fileName, byte[] bytes, User by)
		{
			if (Entries.Any(x => x != e && x.BinderId == e.BinderId && x.ParentEntryId == null && string.Equals(x.FileName, fileName, StringComparison.OrdinalIgnoreCase)))
				throw new VibeError("FILE_EXISTS", "A file named " + fileName + " already exists", 409);
			e.FileId = "f" + e.Id;
			e.FileName = fileName;
			e.Versions.Clear();
			e.Versions.Add(new Version { Id = "v" + NextId(), Number = 1, Major = 1, Minor = 0, Bytes = bytes, Date = Now(), By = by });
			Touch(e, by);
		}

		/// <summary>A new current version; with an expected version number, a newer server copy is refused.</summary>
		public void SaveFile(Entry e, byte[] bytes, int? lastVersionNumber, User by)
		{
			CheckReservation(e, by);
			var cur = e.Current;
			if (lastVersionNumber != null && lastVersionNumber != cur.Number)
				throw new VibeError("FILE_VERSION_CONFLICT", "The file was modified on the server", 409);
			e.Versions.Add(new Version { Id = "v" + NextId(), Number = cur.Number + 1, Major = cur.Major, Minor = cur.Minor + 1, Bytes = bytes, Date = Now(), By = by });
			Touch(e, by);
		}

		public Version VersionById(Entry e, string versionId)
		{
			var v = e.Versions.FirstOrDefault(x => x.Id == versionId);
			if (v == null) throw new VibeError("FILE_VERSION_NOT_FOUND", "No version " + versionId);
			return v;
		}
	}
}

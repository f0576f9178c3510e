using System;
using Novell.Collaboration.Model.Exceptions;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// Identifies a file attached to a folder entry, and optionally one of its versions; rendered
	/// as "entryId:fileId" or "entryId:fileId:versionId". Equal when all three parts are equal.
	/// </summary>
	public class VibeDocumentId
	{
		protected Int64 _entryId;
		protected String _fileId;
		protected String _versionId;

		public VibeDocumentId(Int64 entryId, String fileId, String versionId = null)
		{
			_entryId = entryId;
			_fileId = fileId;
			_versionId = versionId;
		}

		public Int64 EntryId { get { return _entryId; } }

		public String FileId { get { return _fileId; } }

		/// <summary>
		/// Null for the current version.
		/// </summary>
		public String VersionId { get { return _versionId; } }

		public bool IsCurrentVersion { get { return _versionId == null; } }

		public VibeDocumentId WithVersion(String versionId)
		{
			return new VibeDocumentId(_entryId, _fileId, versionId);
		}

		public static VibeDocumentId Parse(String idStr)
		{
			String[] parts = (idStr ?? "").Split(':');
			Int64 entryId;
			if (parts.Length < 2 || parts.Length > 3 || !Int64.TryParse(parts[0], out entryId) || parts[1].Length == 0)
			{
				throw new InvalidIdException(idStr);
			}
			return new VibeDocumentId(entryId, parts[1], parts.Length == 3 ? parts[2] : null);
		}

		public override String ToString()
		{
			return IsCurrentVersion ? String.Format("{0}:{1}", _entryId, _fileId)
			                        : String.Format("{0}:{1}:{2}", _entryId, _fileId, _versionId);
		}

		public override bool Equals(object obj)
		{
			VibeDocumentId other = obj as VibeDocumentId;
			return other != null && other._entryId == _entryId && other._fileId == _fileId && other._versionId == _versionId;
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}
	}
}

/*
 * Collects the document, user and file details known about a failure. Each property falls back
 * from one source to the other and returns an empty string when neither is set.
 */
namespace Novell.Collaboration.Vibe
{
	class ErrorContext
	{
		protected VibeDocumentId _id = null;
		protected string _filename = null;
		protected System.IO.FileInfo _fileinfo = null;
		protected string _filepath = null;
		protected string _userId = null;
		protected string _fileId = null;

		public ErrorContext(VibeDocumentId documentId = null, string userId = null, string filename = null, string filepath = null, string fileId = null)
		{
			_id = documentId;
			_filename = filename;
			_filepath = filepath;
			_userId = userId;
			_fileId = fileId;

			if (filepath != null) {
				// FileInfo can throw on a malformed path; swallowing the error leaves _fileinfo
				// null, so Filename, FilePath and FileSize fall back to the raw values or to zero.
				try {
					_fileinfo = new System.IO.FileInfo(filepath);

				} catch (System.Exception) {
					// Ignore errors here.
				}
			}
		}

		public string DocumentId
		{
			get {
				// The document id's text comes first here, while FileId prefers the explicit file
				// id, so the two properties use opposite orders.
				if (_id != null) {
					return _id.ToString();

				} else if (_fileId != null) {
					return _fileId;

				} else {
					return "";
				}
			}
		}

		public string UserId {
			get {
				return _userId;
			}
		}

		public string FileId
		{
			get {
				if (_fileId != null) {
					return _fileId;

				} else if (_id != null) {
					return _id.FileId;

				} else {
					return "";
				}
			}
		}

		public string Filename
		{
			get {
				if (_filename != null) {
					return _filename;

				} else if (_fileinfo != null) {
					return _fileinfo.Name;

				} else {
					return "";
				}
			}
		}

		public string FilePath
		{
			get {
				// FullName is preferred because it is the absolute form resolved from filepath.
				if (_fileinfo != null) {
					return _fileinfo.FullName;

				} else if (_filepath != null) {
					return _filepath;

				} else {
					return "";
				}
			}
		}

		public long FileSize
		{
			get {
				if (_fileinfo != null && _fileinfo.Exists) {
					// A missing or deleted file reads as 0, like no file at all.
					return _fileinfo.Length;

				} else {
					return 0;
				}
			}
		}
	}
}

/*
 * Presents a PendingUpload as a Document and DocumentBrief. Fixed placeholder values fill the
 * rating, rights, tags, location and description. Identity and version data come from the upload's
 * Document, and both dates come from the upload's last-modified time. PendingEventArgs pairs an
 * added and a removed upload for change notifications.
 */
namespace Novell.Collaboration.Core.Files
{
    using System.Collections.Generic;
	using Model;
	using Model.Impl;
	using Properties;

	public class PendingDocument : Document, DocumentBrief
    {
        protected PendingUpload _upload;
        protected UserDateTime _modified;

        protected Rating _rating = new RatingImpl(5, 0.0, 0);
		public Rating Rating { get { return _rating; } }
        protected DocumentRights _rights = new DocumentRightsImpl(false, false, true, false);
		public DocumentRights Rights { get { return _rights; } }
        protected List<Tag> _tags = new List<Tag>();
		public ICollection<Tag> Tags { get { return _tags; } }
        protected Location _location = new LocationImpl(null, Resources.STR_PENDING_UPLOADS);
		public Location Location { get { return _location; } }
		protected TextContent _description = new HtmlContent("<p>" + Resources.STR_DOCUMENT_OFFLINE + "</p>");
		public TextContent Description { get { return _description; } }
        /// <summary>
        /// Fixed answers: the document reports itself as current, writable, not versionable and
        /// unlocked, and Deleted is always null.
        /// </summary>
        public bool IsCurrentVersion { get { return true; } }
        public bool IsReadOnly { get { return false; } }
        public bool CanVersion { get { return false; } }
        public DocumentLock Lock { get { return null; } }        

        public PendingDocument(PendingUpload upload)
        {
            _upload = upload;
            // The upload's last-modified time is captured once here and returned for both Created
            // and Modified.
            _modified = new UserDateTimeImpl(upload.LastModified);
        }

        /// <summary>
        /// Url is the upload's FileUploadDir value.
        /// </summary>
        public string Url { get { return _upload.FileUploadDir; } }
        public string Version { get { return _upload.Document.Version; } }
        public string VersionKey { get { return _upload.Document.VersionKey; } }
        public string Id { get { return _upload.Document.Id; } }
        public string Filename { get { return _upload.Document.Filename; } }
        /// <summary>
        /// Title mirrors Filename.
        /// </summary>
        public string Title { get { return Filename; } }        
		public UserDateTime Created { get { return _modified; } }
		public UserDateTime Modified { get { return _modified; } }
        public UserDateTime Deleted { get { return null; } }                
    }

    public class PendingEventArgs
    {
        public readonly PendingUpload Added;
        public readonly PendingUpload Removed;

        public PendingEventArgs(PendingUpload added, PendingUpload removed)
        {
            Added = added;
            Removed = removed;
        }
    }
}

/*
 * Presents a folder entry and its first attachment as a model document. The id, title, version and
 * rights are derived from the entry and file read at construction. Lock state compares the entry's
 * reservedBy with the provider's own user id, and tags and users are fetched through the provider
 * only when asked for. The folder comes from whatever binder cache the caller passed in.
 */
using System;
using System.Collections.Generic;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;
using Novell.Collaboration.Vibe.Service;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// A folder entry and its file (the first attachment). The folder comes from the binder cache
	/// it was listed through; tags are read from the server on first use.
	/// </summary>
	internal class VibeDocument : Novell.Collaboration.Model.Document
	{
		/// <summary>
		/// Upper end of the rating scale reported by Rating.
		/// </summary>
		public const int MAX_RATING = 5;

		protected VibeProvider _provider;
		protected FolderEntry _entry;
		protected Attachment _file;
		protected VibeBinderCache _binders;
		/// <summary>
		/// Built without a version part, so it always names the current file.
		/// </summary>
		protected VibeDocumentId _id;
		/// <summary>
		/// Null until Tags is first read; after that the same collection is returned.
		/// </summary>
		protected ICollection<Novell.Collaboration.Model.Tag> _tags;

		public VibeDocument(VibeProvider provider, FolderEntry entry, VibeBinderCache binders)
		{
			_provider = provider;
			_entry = entry;
			_file = FileOf(entry);
			_binders = binders;
			// _id takes the entry id and the file's id; the caller supplies an entry that has a
			// file, as ListDocuments and GetDocument make sure through FileOf.
			_id = new VibeDocumentId(entry.id.Value, _file.id);
		}

		/// <summary>
		/// The entry's file, or null for an entry without one.
		/// </summary>
		public static Attachment FileOf(FolderEntry entry)
		{
			// Any of the three gaps (no attachments object, no array, empty array) counts as
			// having no file.
			if (entry.attachmentsField == null || entry.attachmentsField.attachments == null || entry.attachmentsField.attachments.Length == 0)
			{
				return null;
			}
			return entry.attachmentsField.attachments[0];
		}

		public VibeDocumentId DocumentId
		{
			get { return _id; }
		}

		protected bool IsLockedByOther
		{
			// Reserved by this account's own user counts as unlocked; the first use of SelfId can
			// cost a profile call to the server.
			get { return _entry.reservedBy != null && _entry.reservedBy != _provider.SelfId; }
		}

		#region DocumentBrief
		public string Id
		{
			get { return _id.ToString(); }
		}

		public string Filename
		{
			get { return _file.fileName; }
		}

		public string Title
		{
			// A null or empty entry title falls back to the file name.
			get { return String.IsNullOrEmpty(_entry.title) ? _file.fileName : _entry.title; }
		}

		public Location Location
		{
			// Resolved through the cache given at construction, keyed by the entry's parent binder
			// id.
			get { return _binders.BinderFor(_entry.parentBinderId.Value); }
		}

		public UserDateTime Created
		{
			// Built on each read through the provider's user cache, unlike VibeComment which
			// resolves its date once.
			get { return VibeUserDateTime.FromTimestamp(_entry.creation, _provider); }
		}

		public UserDateTime Modified
		{
			get { return VibeUserDateTime.FromTimestamp(_entry.modification, _provider); }
		}
		#endregion

		#region Document
		public bool IsCurrentVersion
		{
			get { return true; }
		}

		public bool IsReadOnly
		{
			get { return IsLockedByOther; }
		}

		public bool CanVersion
		{
			get { return !IsLockedByOther; }
		}

		public UserDateTime Deleted
		{
			get { return null; }
		}

		public TextContent Description
		{
			get { return _entry.description == null ? null : new VibeTextContent(_entry.description); }
		}

		public DocumentLock Lock
		{
			// The reserving user is looked up by id, so this can call the server when the user is
			// not yet cached.
			get { return _entry.reservedBy == null ? null : new DocumentLockImpl(_provider.UserById(_entry.reservedBy.Value)); }
		}

		public Rating Rating
		{
			get {
				var rating = _entry.averageRating;
				// A missing rating object or missing fields count as zero; for example
				// averageRating 3.5 with ratingCount 4 becomes a 3.5 of 5 rating from 4 votes.
				return new RatingImpl(MAX_RATING, rating == null ? 0 : rating.averageRating ?? 0, rating == null ? 0 : (int)(rating.ratingCount ?? 0));
			}
		}

		public DocumentRights Rights
		{
			// Only the first right stays granted while another user holds the reservation; the
			// other three follow the lock.
			get { return new DocumentRightsImpl(true, !IsLockedByOther, !IsLockedByOther, !IsLockedByOther); }
		}

		public ICollection<Novell.Collaboration.Model.Tag> Tags
		{
			get {
				if (_tags == null)
				{
					// ReadTags never returns null, so an entry with no tags still caches an empty
					// list and is not asked again.
					_tags = _provider.ReadTags(_entry.id.Value);
				}
				return _tags;
			}
		}

		public string Url
		{
			get { return _entry.permaLink; }
		}

		public string Version
		{
			// For example majorVersion 2 and minorVersion 1 give "2.1".
			get { return String.Format("{0}.{1}", _file.majorVersion, _file.minorVersion); }
		}

		/// <summary>
		/// The file's running version number, which a save sends back to detect a newer server copy.
		/// </summary>
		public string VersionKey
		{
			get { return _file.versionNumber.ToString(); }
		}
		#endregion
	}
}

/*
 * Document filled entirely with fixed sample values: name, version, description, rating, rights
 * and three tags. Only the id and the two timestamps differ between instances, because they are
 * set when each object is constructed. It implements both Document and DocumentBrief, so it can be
 * passed wherever either is expected.
 */
using System;
using System.Collections.Generic;

namespace Novell.Collaboration.Model.Impl
{
	public class DummyDocument : Document, DocumentBrief
	{
		/// <summary>
		/// A new GUID is generated per instance, so two dummy documents never share an Id.
		/// </summary>
		protected string _id = Guid.NewGuid().ToString();
		protected Location _location = new LocationImpl( "1", "File Folder", "My Workspace // File Folder" );
		/// <summary>
		/// Both timestamps are taken when the object is constructed, not when they are read.
		/// </summary>
		protected UserDateTime _created = new UserDateTimeImpl( DateTime.Now, "asample", "Alex Sample" );
		protected UserDateTime _modified = new UserDateTimeImpl( DateTime.Now, "bexample", "Blake Example" );
		/// <summary>
		/// RatingImpl takes (max, average, count), so this is an average of 4 out of 5 from 2
		/// ratings.
		/// </summary>
		protected Rating _rating = new RatingImpl( 5, 4, 2 );
		protected List<Tag> _tags = new List<Tag>();
		/// <summary>
		/// All four permissions are granted.
		/// </summary>
		protected DocumentRights _rights = new DocumentRightsImpl( canComment: true, canLock: true, canModifyAttributes: true, canModifyDocument: true );
		
		public DummyDocument()
		{
			_tags.Add( new TagImpl( "Testing" ) );
			_tags.Add( new TagImpl( "Design" ) );
			// The single-string TagImpl constructor uses the text as both id and label; only this
			// third tag is global.
			_tags.Add( new TagImpl( "Global", true ) );
		}

		public bool IsCurrentVersion
		{
			get { return true; }
		}
		
		public bool IsReadOnly
		{
			get { return false; }
		}
		
		public bool CanVersion
		{
			get { return true; }
		}
		
		public string Id
		{
			get { return _id; }
		}

		public string Title
		{
			// Title has no separate value and always equals the fixed file name.
			get { return Filename; }
		}

		public string Filename
		{
			get { return "Test Document.docx"; }
		}
		
		public string Version
		{
			get { return "3"; }
		}

		public string VersionKey
		{
			// VersionKey reuses the version label "3".
			get { return Version; }
		}

		public Location Location
		{
			get { return _location; }
		}

		public UserDateTime Created
		{
			get { return _created; }
		}

		public UserDateTime Modified
		{
			get { return _modified; }
		}

		public UserDateTime Deleted
		{
			// Deleted returns the same object as Modified.
			get { return _modified; }
		}

		public TextContent Description
		{
			// A new PlainTextContent is built on every read.
			get { return new PlainTextContent( "This is a long document description that should wrap onto multiple lines. At some point this should cut off." ); }
		}

		public DocumentLock Lock
		{
			// No lock object is supplied, so code reading Lock must handle null.
			get { return null; }
		}

		public string Url
		{
			get { return "http://docs.example/blah"; }
		}

		public Rating Rating
		{
			get { return _rating; }
		}

		public DocumentRights Rights
		{
			get { return _rights; }
		}
		
		public ICollection<Tag> Tags
		{
			// Returns the live list, so changes made through the ICollection alter this instance's
			// tags.
			get { return _tags; }
		}
	}
}

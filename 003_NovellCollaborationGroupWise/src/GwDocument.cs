/*
 * Wraps one version of a GroupWise document by pairing the document record with one version
 * record. Extension, description, version number and modification stamp come from the version, and
 * the rest comes from the document. Several capability properties return fixed values: writable,
 * versionable, no lock, deletion or URL, an empty tag list, and fixed rating and rights objects.
 */
using System;
using System.Collections.Generic;

using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;


namespace Novell.Collaboration.GroupWise
{
	internal class GwDocument : Document, DocumentBrief
	{
#region Fields

		protected Service.Document _doc;
		protected Service.Version _ver;
		protected GwDocumentId _id;
		protected Location _location;
		
#endregion

		public GwDocument(GwDocumentId id, Service.Document doc, Service.Version ver)
		{
			// The given version information always takes precedence
			_id = id.WithVersionNumber(ver.versionNumber);
			_doc = doc;
			_ver = ver;

			// When the record has no library object, the qualified library id serves as the
			// display name.
			String libName = _doc.library != null ? _doc.library.displayName : _id.LibraryId;
			_location = new GwLibraryLocation(_id.LibraryId, libName);
		}
		
#region Properties

		public String Extension
		{
			get 
			{
				return _ver.filename != null ? _ver.filename.ToLower() : null;
			}
		}

		public bool IsCurrentVersion
		{
			get 
			{
				// Compares the held version with the document's current version, so a wrapper for
				// an older version reports false.
				return _ver.versionNumber == _doc.currentVersion;
			}
		}

		public bool IsReadOnly
		{
			get { return false; }
		}
		
		public bool CanVersion
		{
			get { return true; }
		}

		public UserDateTime Deleted
		{
			get { return null; }
		}

		public TextContent Description
		{
			get 
			{
				return new PlainTextContent(_ver.versionDescription);
			}
		}
	
		public DocumentLock Lock
		{
			get { return null; }
		}

		public Rating Rating
		{
			get { return new RatingImpl(5, 0.0, 0); }
		}

		public DocumentRights Rights
		{
			get 
			{
				return new DocumentRightsImpl(false, false, true, false);
			}
		}

		public ICollection<Tag> Tags
		{
			get 
			{
				return new List<Tag>();
			}
		}

		public string Url
		{
			get { return null; }
		}

		public string Version
		{
			get  
			{
				return _ver.versionNumber.ToString();
			}
		}

		public string VersionKey
		{
			get { return this.Version; }
		}

#endregion

#region DocumentBrief Properties

		public string Id
		{
			get 
			{
				return _id.ToString();
			}
		}

		public String Filename
		{
			get 
			{	
				// Make sure new name ends with extension, adding if necessary
				// The user can choose to not have an extension
				String filename = Title.Trim();
				// The comparison is case-sensitive: title "Report.PDF" with extension "pdf"
				// becomes "Report.PDF.pdf". A null filename leaves the suffix as a bare ".".
				String ext = "." + this.Extension;
				if(!filename.EndsWith(ext))
				{
					filename += ext;
				}

				return filename;
			}
		}

		public string Title
		{
			get 
			{
				return _doc.subject;
			}
		}

		public Location Location
		{
			get { return _location; }
		}

		public UserDateTime Created
		{
			get 
			{
				return new GwUserDateTime(_doc.created, _doc.creator);
			}
		}

		public UserDateTime Modified
		{
			get 
			{
				// The stamp comes from the version record, so it shows the version's creator and
				// time, not the document's.
				return new GwUserDateTime(_ver.created, _ver.versionCreator);
			}
		}		
	
#endregion
		
	}
}

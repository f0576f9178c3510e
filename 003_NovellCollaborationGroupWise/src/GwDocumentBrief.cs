/*
 * Summarizes a GroupWise document from the service document record alone, always pointing at its
 * current version. The constructor rejects records without a container or a document number. It
 * then builds the id from the first container value and resolves a display location, and the
 * remaining properties read the record directly.
 */
using System;

using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;
using Novell.Collaboration.GroupWise.Service;


namespace Novell.Collaboration.GroupWise
{
	internal class GwDocumentBrief : DocumentBrief
	{
#region Fields

		protected Service.Document _doc;
		protected Location _location;
		protected GwDocumentId _id;
		
#endregion

		public GwDocumentBrief(Service.Document doc)
		{
			_doc = doc;
			
			// This is a summary entry
			if(_doc.container == null || _doc.container.Length == 0)
			{
				// The first container entry supplies the library id below, so an empty array
				// cannot be accepted.
				throw new GwInvalidDataException("Document object missing container");
			}
			else if(!_doc.documentNumberSpecified)
			{
				throw new GwInvalidDataException("Document object missing document number");
			}

			_id = new GwDocumentId(_doc.container[0].Value, _doc.documentNumber, 
				_doc.currentVersion, GwDocumentId.VersionType.Current);
			
			String libName = _doc.library != null ? _doc.library.displayName : _id.LibraryId;
			_location = new GwLibraryLocation(_id.LibraryId, libName);
		}
	
#region Document Properties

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
				String filename = _doc.subject;
				// The subject is not trimmed here. The lowercased record filename becomes the
				// suffix, so subject "Plan" with filename "DOC" yields "Plan.doc".
				String ext = "." + _doc.filename.ToLower();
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
				// Without a modification stamp, the creation stamp is returned instead.
				if(!_doc.modifiedSpecified)
				{
					return this.Created;
				}
				
				return new GwUserDateTime(_doc.modified, _doc.author);
			}
		}
#endregion
	}
}

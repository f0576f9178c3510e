using System;

using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;
using Novell.Collaboration.GroupWise.Service;


namespace Novell.Collaboration.GroupWise
{
	/// <summary>
	/// Summary built from a server document reference, such as a link to a document.
	/// </summary>
	internal class GwDocumentRef : DocumentBrief
	{
#region Fields

		protected Service.DocumentRef	_doc;
		protected GwDocumentId _id;
		
#endregion

		public GwDocumentRef(Service.DocumentRef doc)
		{
			_doc = doc;
			GwDocumentId.VersionType vt = GwDocumentId.VersionType.Specific;
		
			// A matched version number signals we're referencing the current version
			// No point in forcing clients to make us re-resolve its version number
			if(doc.versionNumber == doc.currentVersion)
			{
				vt = GwDocumentId.VersionType.Current;
			}
			else if(doc.versionNumber == doc.officialVersion)
			{
				vt = GwDocumentId.VersionType.Official;
			}
			
			// The library's email field is used as the library id; any '@' suffix in it is
			// stripped by the constructor.
			_id = new GwDocumentId(_doc.library.email, doc.documentNumber,
				doc.versionNumber, vt);
		}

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
				String filename = _doc.subject;
				// A null server filename leaves ext as "."; the extension is lowercased only when
				// it is appended.
				String ext = "." + _doc.filename;
				if(filename != null && !filename.EndsWith(ext))
				{
					filename += ext.ToLower();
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
			get
			{
				// NOTE: This has potential to be tagged as a user library, which 
				// will have a different documents root node path than a 
				// specehdisked library
				return new GwLibraryLocation(_id.LibraryId, _doc.library.displayName);
			}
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
				if(!_doc.modifiedSpecified)
				{
					// Without a server modified time, the creation time and creator stand in.
					return this.Created;
				}
				
				return new GwUserDateTime(_doc.modified, _doc.author);
			}
		}
	
#endregion
	}
}

/*
 * Presents a GroupWise library as a model Folder and Location, with the library's name and an Id
 * taken from a GwLibraryId built from the library's id.
 */
using System;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.GroupWise {
	internal class GwLibrary : Folder, Location {
		protected Novell.Collaboration.GroupWise.Service.Library _library;
		protected GwFolderId _id;
		
		public GwLibrary (Novell.Collaboration.GroupWise.Service.Library library) {
			_library = library;
			_id = new GwLibraryId(_library.id);
		}
		
		public string Category { get { return null; } }
		/// <summary>
		/// Always false, so a library is never shown with child folders.
		/// </summary>
		public bool? HasChildren { get { return false; } }
		public static Uri DEFAULT_IMAGE = new GwImageUri("library.png");
		public Uri Image { get { return DEFAULT_IMAGE; } }

		public string Id {
			get {
				return _id.ToString();
			}
		}
		public string Name {
			get {
				return _library.name;
			}
		}
		public string ContextName {
			get {
				return Name;
			}
		}
	}
}

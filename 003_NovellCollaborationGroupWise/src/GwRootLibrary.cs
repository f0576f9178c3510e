/*
 * Supplies the top-level libraries entry, named from a localized resource and shown with the same
 * icon as individual libraries.
 */
using System;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.GroupWise {
	// virtual folder displayed in the outer-most context.  Can't place
	// documents in it.
	internal class GwRootLibrary : Folder, Location {
		protected GwFolderId _id = new GwRootLibraryId();
		
		public string Category { get { return null; } }
		/// <summary>
		/// Always true, so this entry is shown as expandable.
		/// </summary>
		public bool? HasChildren { get { return true; } }
		public Uri Image { get { return GwLibrary.DEFAULT_IMAGE; } }
		public string Id {
			get {
				return _id.ToString();
			}
		}
		public string Name {
			get {
				return GroupWise.Properties.Resources.Libraries_Folder_Name;
			}
		}
		public string ContextName {
			get {
				return Name;
			}
		}
	}
}

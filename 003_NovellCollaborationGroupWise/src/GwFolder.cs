/*
 * Adapts a GroupWise service folder to the model's Folder and Location views. Its name comes from
 * the service folder, and its Id is the string form of a GwFolderId built from the service
 * folder's id. Create returns a GwSystemFolder for system folders and a plain GwFolder otherwise.
 */
using System;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.GroupWise {
	internal class GwFolder : Folder, Location {
		protected Novell.Collaboration.GroupWise.Service.Folder _folder;
		protected GwFolderId _id;
		
		public static GwFolder Create(Novell.Collaboration.GroupWise.Service.Folder folder) {
			GwFolder ret = null;
			if (folder is Novell.Collaboration.GroupWise.Service.SystemFolder) {
				ret = new GwSystemFolder(folder as Novell.Collaboration.GroupWise.Service.SystemFolder);
			} else {
				ret = new GwFolder(folder);
			}
			return ret;
		}

		public GwFolder (Novell.Collaboration.GroupWise.Service.Folder folder) {
			_folder = folder;
			_id = new GwFolderId(_folder.id);
		}
		
		public Novell.Collaboration.GroupWise.Service.Folder Folder { 
			get { return _folder; }
		}
		
		public string Category { get { return null; } }
		/// <summary>
		/// Null leaves it unknown whether the folder has children, unlike libraries (false) and the
		/// root library entry (true).
		/// </summary>
		public bool? HasChildren { get { return null; } }
		public static Uri DEFAULT_IMAGE = new GwImageUri("folder_default_closed.png");
		public virtual Uri Image { get { return DEFAULT_IMAGE; } }
		public string Id {
			get {
				return _id.ToString();
			}
		}
		public string Name {
			get {
				return _folder.name;
			}
		}
		public string ContextName {
			get {
				return Name;
			}
		}
	}
}

/*
 * Stands for a fixed top-level location: it reports no category, always claims to have children,
 * uses the workspace image, and shows the same localized name as both Name and ContextName.
 */
using System;
using Novell.Collaboration.Model;

using Novell.Collaboration.Vibe.Service;
using Novell.Collaboration.Vibe.Properties;

namespace Novell.Collaboration.Vibe
{
	internal class VibeRootWorkspace : Novell.Collaboration.Model.Folder, Novell.Collaboration.Model.Location
	{
		/// <summary>
		/// Id is the string form of this fixed folder id, identical for every instance.
		/// </summary>
		protected VibeFolderId _id = new VibeFolderId(-1, 1);
		
		public VibeRootWorkspace() : base()
		{
		}
		
		#region Location
		public string Category {
			get {
				return null;
			}
		}
		
		public bool? HasChildren {
			get {
				return true;
			}
		}
		
		public Uri Image {
			get {
				return new VibeImageUri("workspace.png");
			}
		}

		public string Id {
			get {
				return _id.ToString();
			}
		}
		
		public string Name {
			get {
				return Resources.STR_VIBE_EVERYWHERE;
			}
		}
		
		public string ContextName {
			get {
				return Resources.STR_VIBE_EVERYWHERE;
			}
		}
		#endregion Location
	}
}

using Novell.Collaboration.GroupWise.Service;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.GroupWise {
	// this is a stand-in for not necessarily anything except a library you can place a document into
	// scoped to *this document*. basically it has a library id, but must match a specific
	// one instead of being a generic "library" concept.
	internal class GwLibraryLocation : Location {
		/// <summary>
		/// Identifies the one library a specific document belongs to, as a save location, and not
		/// the generic library list.
		/// </summary>
		protected GwLibraryId _id;
		protected string _name;

		public GwLibraryLocation(string id, string name) {
			_id = new GwLibraryId(id);
			_name = name;
		}
		
		public string Id {
			get {
				return _id.ToString();
			}
		}
		public string Name {
			get {
				return _name;
			}
		}
		public string ContextName { get { return this.Name; } }
	}
}

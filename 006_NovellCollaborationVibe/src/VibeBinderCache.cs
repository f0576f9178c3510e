using System;
using System.Xml;

namespace Novell.Collaboration.Vibe
{
	// Internal interface for things that store lists of binders.
	// VibeBinders only build child folders and documents once.
	// When we post a new document, we try to find the folder we posted it in,
	// so we can add it to that folder's list of children, if the folder has been built.
	// But, the folder we posted the document in may not be in the current search or 
	// browse list, so we need a way to ask if there's a folder with the given id
	// in those lists. Both VibeSearch and VibeFolder expose this interface for
	// their caches, this allows VibeDocument to ask for upward references.
	internal interface VibeBinderCache
	{
		void CacheBinder(VibeBinder binder);
		/// <summary>
		/// Lets a posted document find its parent folder by id, whether that folder came from a
		/// search or from browsing.
		/// </summary>
		VibeBinder BinderFor(Int64 id);
		VibeBinder BinderFor(XmlElement seed);
	}
}

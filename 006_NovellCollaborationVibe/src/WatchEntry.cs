using System;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Vibe
{
	// We keep references to data_modified timestamps with our document watches,
	// so we can do the delta processing we'll need to do.
	
	// This is the base class that we'll extend to keep track of watched values.
	
	// The WatchEntry subclasses are internal because the design is expected to
	// change, and we don't want to go public with a design we'll end up replacing.
	
	internal class WatchEntry
	{
		public readonly VibeDocumentId DocumentId;
		public DateTime Modified;
		
		/// <summary>
		/// Modified is stored in UTC so later comparisons are independent of the local time zone.
		/// </summary>
		public WatchEntry(VibeDocumentId documentId, DateTime modified)
		{
			this.DocumentId = documentId;
			this.Modified = modified.ToUniversalTime();
		}
		
		/// <summary>
		/// The base class matches nothing; each subclass overrides only the overload for its own
		/// handler type.
		/// </summary>
		public virtual bool Matches(VibeDocumentId documentId, DocumentChangedEventHandler documentChanged)
		{
			return false;
		}
		
		public virtual bool Matches(VibeDocumentId documentId, CommentsChangedEventHandler commentsChanged)
		{
			return false;
		}
	}
}

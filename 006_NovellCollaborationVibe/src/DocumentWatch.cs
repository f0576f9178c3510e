using System;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Vibe
{
	internal class DocumentWatch : WatchEntry
	{
		// We need to keep track of the document changed events, as they are
		// tied to document ids. Comment changed events are tied to document
		// ids, also, but implicitly, since the event doesn't carry the
		// document id.
		
		public readonly DocumentChangedEventHandler DocumentChanged;

		public DocumentWatch(VibeDocumentId documentId, DateTime modified, DocumentChangedEventHandler documentChanged) : 
			   base(documentId, modified)
		{
			this.DocumentChanged = documentChanged;
		}
		
		/// <summary>
		/// Both the document and the exact handler delegate must match, so one document can carry
		/// several separate watches.
		/// </summary>
		public override bool Matches(VibeDocumentId documentId, DocumentChangedEventHandler documentChanged)
		{
			return this.DocumentId.Equals(documentId) &&
				   this.DocumentChanged.Equals(documentChanged);
		}
	}
}

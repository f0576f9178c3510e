/*
 * Pairs a comments-changed handler with one watched document and the base entry's modification
 * time; Matches answers true only when both the document id and the handler compare equal.
 */
using System;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Vibe
{
	internal class CommentsWatch : WatchEntry
	{
		public readonly CommentsChangedEventHandler CommentsChanged;

		public CommentsWatch(VibeDocumentId documentId, DateTime modified, CommentsChangedEventHandler commentsChanged) : 
			   base(documentId, modified)
		{
			this.CommentsChanged = commentsChanged;
		}
		
		public override bool Matches(VibeDocumentId documentId, CommentsChangedEventHandler commentsChanged)
		{
			return this.DocumentId.Equals(documentId) &&
				   this.CommentsChanged.Equals(commentsChanged);
		}
	}
}

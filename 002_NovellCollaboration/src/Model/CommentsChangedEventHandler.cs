/*
 * Callback signature that receives a document id and a collection of comments;
 * Provider.WatchComments and UnwatchComments take handlers of this type.
 */
using System.Collections.Generic;

namespace Novell.Collaboration.Model
{
	public delegate void CommentsChangedEventHandler( string docId, ICollection<Comment> comments );

}

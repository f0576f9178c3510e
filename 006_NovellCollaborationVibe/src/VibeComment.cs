/*
 * Wraps one reply entry as a model comment; the author and date are resolved once at construction
 * through the user cache, while the body is rebuilt from the reply's description on each read.
 */
using System;
using Novell.Collaboration.Model;
using Novell.Collaboration.Vibe.Service;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// A reply to a folder entry, shown as a comment.
	/// </summary>
	internal class VibeComment : Comment
	{
		protected FolderEntry _reply;
		/// <summary>
		/// Built once from the reply's creation timestamp, so Author and Date always come from the
		/// same resolved value.
		/// </summary>
		protected UserDateTime _created;

		public VibeComment(FolderEntry reply, UserCache users)
		{
			_reply = reply;
			_created = VibeUserDateTime.FromTimestamp(reply.creation, users);
		}

		public string Id
		{
			// The reply's own entry id, as text, so comment ids live in the same number space as
			// entry ids.
			get { return _reply.id.ToString(); }
		}

		public UserBrief Author
		{
			get { return _created.User; }
		}

		public TextContent Body
		{
			get { return new VibeTextContent(_reply.description); }
		}

		public DateTime Date
		{
			get { return _created.DateTime; }
		}
	}
}

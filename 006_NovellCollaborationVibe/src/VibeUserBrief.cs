/*
 * Extends the name-and-title user brief with the server's numeric user id, which must have a value
 * at construction.
 */
using System;
using Novell.Collaboration.Model.Impl;

namespace Novell.Collaboration.Vibe
{
	internal class VibeUserBrief : UserBriefImpl
	{
		protected Int64 _vibeId;

		public VibeUserBrief(Novell.Collaboration.Vibe.Service.User user) : base(user.name, user.title)
		{
			this._vibeId = user.id.Value;
		}
		
		public Int64 VibeId { get { return this._vibeId; } }
	}
}

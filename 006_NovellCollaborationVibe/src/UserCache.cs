using System;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Vibe
{
	// The VibeUserDateTime needs externally scoped user name/title cache
	public interface UserCache
	{
		/// <summary>
		/// Both lookups feed VibeUserDateTime; ResolveUser expects UserById to throw
		/// UserNotFoundException for an unknown id.
		/// </summary>
		UserBrief UserByName(String username);
		UserBrief UserById(Int64 id);
	}
}

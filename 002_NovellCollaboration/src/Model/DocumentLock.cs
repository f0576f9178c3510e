/*
 * Describes a document lock: the user holding it and an expiration time that may be null.
 */
using System;

namespace Novell.Collaboration.Model
{
	public interface DocumentLock
	{
		UserBrief LockedBy { get; }
		DateTime? Expiration { get; }
	}
}

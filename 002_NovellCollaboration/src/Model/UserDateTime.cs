using System;

namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Associates a date/time with a user. Represents creation and modification times of versions.
	/// </summary>
	public interface UserDateTime
	{
		DateTime DateTime { get; }
		/// <summary>
		/// May be null on instances built with a null user.
		/// </summary>
		UserBrief User { get; }
	}
}

using System;
using System.Collections.Generic;

namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Represents a user account on the repository and any available information
	/// about that user.
	/// </summary>
	public interface User : UserBrief
	{
		string Department { get; }
		string Email { get; }
		string JobTitle { get; }
		/// <summary>
		/// A free-text place, unrelated to the Location interface.
		/// </summary>
		string Location { get; }
		string Manager { get; }
		ICollection<PhoneNumber> PhoneNumbers { get; }
		/// <summary>
		/// Null when the user has no photo.
		/// </summary>
		Uri Photo { get; }
		TextContent Status { get; }
		string Url { get; }
	}
}

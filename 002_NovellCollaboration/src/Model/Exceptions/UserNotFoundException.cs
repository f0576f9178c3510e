using System;

namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that a user could not be found.
	/// </summary>
	public class UserNotFoundException : ServiceException
	{
		/// <summary>
		/// Public readonly field rather than a property; it is set once in either constructor.
		/// </summary>
		public readonly string UserId;
		
		public UserNotFoundException( string userId, string msg )
			: base( msg ) {
			UserId = userId;
		}
		
		public UserNotFoundException( string userId, string msg, Exception inner )
			: base( msg, inner ) {
			UserId = userId;
		}
	}
}

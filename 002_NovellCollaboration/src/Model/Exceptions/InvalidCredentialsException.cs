using System;

namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that the server refused the account's user name or password.
	/// </summary>
	public class InvalidCredentialsException : ServiceException
	{
		public InvalidCredentialsException( string msg, Exception inner )
			: base( msg, inner ) { }
	}
}

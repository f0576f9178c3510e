using System;

namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that an id could not be understood.
	/// </summary>
	public class InvalidIdException : ServiceException
	{
		public InvalidIdException( string msg )
			: base( msg ) { }
		
		public InvalidIdException( string msg, Exception inner )
			: base( msg, inner ) { }
	}
}

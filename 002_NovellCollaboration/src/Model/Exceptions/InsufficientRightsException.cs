using System;

namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that the user lacks the rights for an operation.
	/// </summary>
	public class InsufficientRightsException : ServiceException
	{
		public InsufficientRightsException( string msg )
			: base( msg ) { }
		
		public InsufficientRightsException( string msg, Exception inner )
			: base( msg, inner ) { }
	}
}

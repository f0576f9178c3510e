using System;

namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that the server only accepts secure (https) connections.
	/// </summary>
	public class SSLRequiredException : ServiceException
	{
		public SSLRequiredException( string msg, Exception inner )
			: base( msg, inner ) { }
	}
}

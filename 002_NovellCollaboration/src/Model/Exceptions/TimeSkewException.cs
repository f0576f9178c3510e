using System;

namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that the server refused a request because the clocks of client and server differ.
	/// </summary>
	public class TimeSkewException : ServiceException
	{
		public TimeSkewException( string msg, Exception inner )
			: base( msg, inner ) { }
	}
}

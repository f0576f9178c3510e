using System;

namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that the software is being used without a valid license.
	/// </summary>
	public class UnlicensedUsageException : Exception
	{
		/// <summary>
		/// Derives from Exception rather than ServiceException, so handlers catching
		/// ServiceException will not catch it.
		/// </summary>
		public UnlicensedUsageException( string msg )
			: base( msg ) 
		{ }
	}
}

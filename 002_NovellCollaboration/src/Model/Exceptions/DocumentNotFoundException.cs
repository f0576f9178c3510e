using System;

namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that a document could not be found.
	/// </summary>
	public class DocumentNotFoundException : DocumentException
	{
		/// <summary>
		/// Shortcut for the case with no inner exception to wrap.
		/// </summary>
		public DocumentNotFoundException( string id, string msg )
			: this( id, msg, null )
		{}
		
		public DocumentNotFoundException( string id, string msg, Exception inner )
			: base( id, msg, inner ) { }
	}
}

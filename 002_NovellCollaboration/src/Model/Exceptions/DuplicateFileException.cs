using System;

namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that a document could not be upload because a document with the same name already
	/// exists in the target location.
	/// </summary>
	public class DuplicateFileException : ServiceException
	{
		protected string _filename;
		
		/// <summary>
		/// The filename is kept apart from the message so callers can show or retry with the name.
		/// </summary>
		public DuplicateFileException( string filename, string message, Exception inner )
			: base( message, inner ) 
		{
			_filename = filename;
		}
		
		/// <summary>
		/// Gets the name of the file that was duplicate.
		/// </summary>
		public string Filename
		{
			get { return _filename; }
		}
	}
}

using System;

namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that a document could not be upload because the user's data quota has been exceeded.
	/// </summary>
	public class DataQuotaException : ServiceException
	{
		protected string _filename;
		
		/// <summary>
		/// Same shape as DuplicateFileException, but raised when the user's quota blocks the
		/// upload.
		/// </summary>
		public DataQuotaException( string filename, string message, Exception inner )
			: base( message, inner ) 
		{
			_filename = filename;
		}
		
		/// <summary>
		/// Gets the name of the file that could not be uploaded.
		/// </summary>
		public string Filename
		{
			get { return _filename; }
		}
	}
}

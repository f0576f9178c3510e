using System;

namespace Novell.Collaboration.Model.Exceptions
{
	/// <summary>
	/// Indicates that a file operation could not be completed because the file exceeded the
	/// allowed size limit.
	/// </summary>
	public class FileSizeLimitExceededException : ServiceException
	{
		protected long? _size;
		protected long? _limit;
		
		/// <summary>
		/// Both values are nullable because the server may not report either one.
		/// </summary>
		public FileSizeLimitExceededException( long? size, long? limit )
			: this( size, limit, "File size limit exceeded", null ) 
		{
		}
		
		public FileSizeLimitExceededException( long? size, long? limit, string message )
			: this( size, limit, message, null ) 
		{
		}

		/// <summary>
		/// The other constructors all end here, so every instance stores size and limit the same
		/// way.
		/// </summary>
		public FileSizeLimitExceededException( long? size, long? limit, string message, Exception inner )
			: base( message, inner )
		{
			_size  = size;
			_limit = limit;
		}
		
		/// <summary>
		/// The size of the file that caused the error.
		/// May be null if the size could not be determined.
		/// </summary>
		public long? FileSize
		{
			get { return _size; }
		}
		
		/// <summary>
		/// The allowed maximum, in the same units as FileSize; null when the server did not report
		/// it.
		/// </summary>
		public long? Limit
		{
			get { return _limit; }
		}
	}
}

/*
 * Service exception that records the folder id it concerns, alongside the usual message and inner
 * exception, so a handler can tell which location failed.
 */
using System;

namespace Novell.Collaboration.Model.Exceptions
{
	public class LocationNotFoundException : ServiceException
	{
		protected string _folderId;
		
		public LocationNotFoundException( string folderId, string msg, Exception inner )
			: base( msg, inner )
		{
			_folderId = folderId;
		}
		
		public string FolderId
		{
			get { return _folderId; }
		}
	}
}

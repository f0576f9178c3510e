/*
 * Immutable lock record. When the constructor is called without an expiration, Expiration stays
 * null.
 */
using System;

namespace Novell.Collaboration.Model.Impl
{
	public class DocumentLockImpl : DocumentLock
	{
		protected UserBrief _lockedBy;
		protected DateTime? _expires;
		
		public DocumentLockImpl( UserBrief lockedBy, DateTime? expires = null )
		{
			_lockedBy = lockedBy;
			_expires = expires;
		}
		
		public UserBrief LockedBy
		{
			get { return _lockedBy; }
		}
		
		public DateTime? Expiration
		{
			get { return _expires; }
		}
	}
}

/*
 * Pairs a time with the user who acted at that time. The string constructors wrap the user id and
 * title in a UserBriefImpl; only the UserBrief constructor can leave User null.
 */
using System;

namespace Novell.Collaboration.Model.Impl
{
	public class UserDateTimeImpl : UserDateTime
	{
		private DateTime _datetime;
		private UserBrief _user;
		
		/// <summary>
		/// Created once, when the class is initialized, so its time is that moment. It chains
		/// through the string constructor, so its User is a UserBriefImpl built from two nulls.
		/// </summary>
		public static readonly UserDateTime Empty = new UserDateTimeImpl( DateTime.Now );
		
		public UserDateTimeImpl( DateTime datetime )
			: this( datetime, null, null )
		{ }
		
		public UserDateTimeImpl( DateTime datetime, string username )
			: this( datetime, username, null )
		{ }
		
		public UserDateTimeImpl( DateTime datetime, string username, string usertitle )
			: this( datetime, new UserBriefImpl( username, usertitle ) ) { }
		
		public UserDateTimeImpl( DateTime datetime, UserBrief user )
		{
			_datetime = datetime;
			_user = user;
		}
		
		public DateTime DateTime
		{
			get { return _datetime; }
		}
		
		public UserBrief User
		{
			get { return _user; }
		}
		
		public override string ToString()
		{
			// Reads User.Name, so this needs a non-null User, which the string constructors always
			// supply.
			return string.Format( "{0} by {1}", DateTime, User.Name );
		}
	}
}

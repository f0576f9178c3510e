/*
 * Builds model user-and-time stamps from service timestamps, XML attributes or raw epoch
 * milliseconds. Times are converted to local time, and users are resolved through a UserCache
 * where one is given.
 */
using System;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Exceptions;
using Novell.Collaboration.Model.Impl;
using Novell.Collaboration.Vibe.Service;

namespace Novell.Collaboration.Vibe
{
	internal class VibeUserDateTime : UserDateTimeImpl
	{
		public VibeUserDateTime(DateTime datetime, string username, string usertitle) : base(datetime, username, usertitle) 
		{
		}

		public VibeUserDateTime(DateTime datetime, UserBrief user) : base(datetime, user)
		{
		}
		
		public static UserBrief ResolveUser(UserCache users, Timestamp ts)
		{
			// The id is tried first, and a missing user falls back to a brief built from the
			// principal name; without an id, the name lookup runs and its exceptions pass to the
			// caller.
			UserBrief user = null;
			if (ts.principalId != null)
			{
				try
				{
					user = users.UserById(ts.principalId.Value);
				}
				catch (UserNotFoundException)
				{
					user = new UserBriefImpl(ts.principal);
				}
			}
			else
			{
				user = users.UserByName(ts.principal);
			}
			
			return user;
		}
		
		public static UserDateTime FromXml(System.Xml.XmlElement ele, string dateAttr, string nameAttr, string titleAttr)
		{
			DateTime timestamp;
			try
			{
				// GetAttribute yields an empty string for a missing attribute, so missing and
				// malformed dates both fall back to the current local time.
				timestamp = System.DateTime.Parse(ele.GetAttribute(dateAttr));
			}
			catch (FormatException)
			{
				timestamp = System.DateTime.Now;
			}

			return new VibeUserDateTime(timestamp, ele.GetAttribute(nameAttr), ele.GetAttribute(titleAttr));
		}
		
		public static UserDateTime FromTimestamp(Timestamp timestamp)
		{
			var timestampOffset = new DateTimeOffset(timestamp.date.Value);

			// The principal name stands in for both name and title.
			return new VibeUserDateTime(timestampOffset.LocalDateTime, timestamp.principal, timestamp.principal);
		}
		
		public static UserDateTime FromTimestamp(Timestamp timestamp, UserCache users)
		{
			var timestampOffset = new DateTimeOffset(timestamp.date.Value);

			return new VibeUserDateTime(timestampOffset.LocalDateTime, ResolveUser(users, timestamp));
		}
		
		public static UserDateTime FromParts(Int64 millis, Int64 userId, UserCache users)
		{
			// The server counts milliseconds from 1970-01-01 UTC.
			var timestamp = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(millis);
			// For millis 86400000 this gives 1970-01-02 00:00 UTC before the local conversion.
			var timestampOffset = new DateTimeOffset(timestamp);
			
			return new VibeUserDateTime(timestampOffset.LocalDateTime, users.UserById(userId));
		}
	}
}

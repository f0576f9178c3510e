using System;
using Novell.Collaboration.Core.Accounts;

namespace Novell.Collaboration.Model.Impl
{
	/// <summary>
	/// Holder for data representing a new account. Does not actually record any user information.
	/// </summary>
	public class AccountTemplate : AccountImpl
	{
		/// <summary>
		/// Uses the default account type, no name or password, and the hostname as the url.
		/// </summary>
		public AccountTemplate( string hostname, string username )
			: base( AccountManager.DefaultType, null, hostname, username, null, false )
		{
		}
		
		public override Provider Connect()
		{
			// A template only carries form data and cannot open a connection.
			throw new InvalidOperationException();
		}
	}
}

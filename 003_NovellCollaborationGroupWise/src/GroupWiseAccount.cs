/*
 * Plugs GroupWise accounts into the account system: Register hands the shared TYPE descriptor to
 * AccountManager, whose factory delegate builds accounts through Create and whose validation
 * delegate defers to GroupWiseProvider. Each account derives its connection URI from its Url and
 * opens a new GroupWiseProvider on every Connect call.
 */
using System;

using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;
using Novell.Collaboration.Core.Accounts;

using log4net;


namespace Novell.Collaboration.GroupWise
{
	public class GroupWiseAccount : AccountImpl
	{

#region Fields

		/// <summary>
		/// A single descriptor shared by Register and every constructor, so all accounts report the
		/// same type object.
		/// </summary>
		public static AccountType TYPE = new GroupWiseAccountType();
		
#endregion
		

#region Methods
        
		public static void Register()
		{
			AccountManager.Register(TYPE);
		}

		public static Account Create(string name, string url, string username, string password, bool useDefaultWebProxy)
		{
			return new GroupWiseAccount(name, url, username, password, useDefaultWebProxy);
		}

#endregion

		public GroupWiseAccount(string name, string url, string username, string password, bool useDefaultWebProxy)
		 : base(GroupWiseAccount.TYPE, name, url, username, password, useDefaultWebProxy)
		{
		}

		public override Uri ConnectionUri
		{
			get { return GroupWiseProvider.BuildUri(Url); }
		}

		public override Provider Connect()
		{
			return new GroupWiseProvider(this);
		}

		/// <summary>
		/// Id and Name return the same fixed string; Create and Validate build a new delegate on
		/// each read.
		/// </summary>
		private class GroupWiseAccountType : AccountType
		{
			
			public string Id
			{
				get { return "GroupWise"; }
			}

			public string Name
			{
				get { return "GroupWise"; }
			}

			public AccountFactoryMethod Create
			{
				get { return new AccountFactoryMethod(GroupWiseAccount.Create); }
			}

			public AccountValidationMethod Validate
			{
				get { return new AccountValidationMethod(GroupWiseProvider.ValidateAccount); }
			}
	
		}
	}
}

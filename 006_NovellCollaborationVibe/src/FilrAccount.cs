/*
 * Defines the Filr account kind as a VibeAccount with its own type descriptor, so Filr accounts
 * are created, validated, addressed and connected through the same VibeProvider code as Vibe
 * accounts.
 */
using System;
using Novell.Collaboration.Model;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// Distinguish a Filr account.
	/// </summary>
	public class FilrAccount : VibeAccount
	{
		/// <summary>
		/// `new` hides VibeAccount.TYPE, so code reaching TYPE through FilrAccount gets this Filr
		/// descriptor.
		/// </summary>
		new public static AccountType TYPE = new FilrAccountType();

		new private class FilrAccountType : AccountType
		{
			public string Id
			{
				get { return "Filr"; }
			}
			
			public string Name
			{
				get { return "Filr"; }
			}

			public AccountFactoryMethod Create
			{
				
				// The factory delegate points at FilrAccount.Create, so accounts built through
				// this type are FilrAccounts rather than VibeAccounts.
				get { return new AccountFactoryMethod(FilrAccount.Create); }
			}

			public AccountValidationMethod Validate
			{
				get { return new AccountValidationMethod(VibeProvider.ValidateAccount); }
			}
		}

		public static new Account Create(
			string					name,
			string					url,
			string					username,
			string					password,
			bool					useDefaultWebProxy )
		{
			return new FilrAccount(
					name,
					url,
					username,
					password,
					useDefaultWebProxy);
		}


		/// <summary>
		/// Passes the Filr TYPE to the protected base constructor so the account carries the Filr
		/// type instead of the Vibe one.
		/// </summary>
		private FilrAccount(
			string					name,
			string					url,
			string					username,
			string					password,
			bool					useDefaultWebProxy ) : base(
					TYPE,
					name,
					url,
					username,
					password,
					useDefaultWebProxy)
		{
		}

		public override Uri ConnectionUri
		{
			get
			{
				return VibeProvider.BuildUri(Url);
			}
		}

		public override Provider Connect()
		{
			return new VibeProvider(this);
		}
	}
}

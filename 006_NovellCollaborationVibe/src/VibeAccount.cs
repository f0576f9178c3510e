/*
 * Defines the Vibe account kind. A nested descriptor supplies the id, the display name, a factory
 * delegate and a validation delegate, and the account turns its Url into a connection URI and
 * opens a VibeProvider for itself.
 */
using System;
using Novell.Collaboration.Model;
using Novell.Collaboration.Model.Impl;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// Distinguish a Vibe account.
	/// </summary>
	public class VibeAccount : AccountImpl
	{
		/// <summary>
		/// This single static descriptor is handed to the base by the private constructor, so every
		/// account made through Create reports the Vibe type.
		/// </summary>
		new public static AccountType TYPE = new VibeAccountType();

		new private class VibeAccountType : AccountType
		{
			public string Id
			{
				get { return "Vibe"; }
			}
			
			public string Name
			{
				get { return "Vibe"; }
			}

			public AccountFactoryMethod Create
			{
				get { return new AccountFactoryMethod(VibeAccount.Create); }
			}

			public AccountValidationMethod Validate
			{
				get { return new AccountValidationMethod(VibeProvider.ValidateAccount); }
			}
		}

		public static Account Create(
			string					name,
			string					url,
			string					username,
			string					password,
			bool					useDefaultWebProxy )
		{
			return new VibeAccount(
				   name,
					url,
					username,
					password,
					useDefaultWebProxy);
		}

		/// <summary>
		/// Private, so outside code gets instances only through Create; it chains to the protected
		/// constructor with TYPE.
		/// </summary>
		private VibeAccount(
			string					name,
			string					url,
			string					username,
			string					password,
			bool					useDefaultWebProxy ) : this(
				   TYPE,
				   name,
				   url,
				   username,
				   password,
				   useDefaultWebProxy)
		{
		}

		/// <summary>
		/// Protected so subclasses such as FilrAccount can pass their own AccountType while reusing
		/// the base setup.
		/// </summary>
		protected VibeAccount(
			AccountType				type,
			string					name,
			string					url,
			string					username,
			string					password,
			bool					useDefaultWebProxy ) : base(
				   type,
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

		/// <summary>
		/// Each call builds a new VibeProvider for this account; no provider is kept here.
		/// </summary>
		public override Provider Connect()
		{
			return new VibeProvider(this);
		}
	}
}

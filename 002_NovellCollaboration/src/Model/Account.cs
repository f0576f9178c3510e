using System;

namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Represents the required details to establish a connection to a collaboration
	/// server.
	/// </summary>
	public interface Account
	{
		AccountType Type
		{
			get;
		}
		
		/// <summary>
		/// Gets a URI-safe string that represents this account uniquely.
		/// </summary>
		string Id
		{
			get;
		}
		
		/// <summary>
		/// Gets a end-user-friendly account name.
		/// </summary>
		string Name
		{
			get;
		}
		
		string Url
		{
			get;
		}
		
		string UserName
		{
			get;
		}
		
		string Password
		{
			get;
		}
		
		bool UseDefaultWebProxy
		{
			get;
		}
		
		Provider Connect();
		
		/// <summary>
		/// Should be a valid absolute URI, since AccountImpl builds it straight from Url.
		/// </summary>
		Uri ConnectionUri
		{
			get;
		}
	}
}

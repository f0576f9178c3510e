namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Represents all of the required information for adding or connecting to a repository type.
	/// </summary>
	public interface AccountType
	{
		/// <summary>
		/// Gets a unique ID for this account type. This should be simple ASCII and is typically
		/// stored in configuration files, so should remain constant across releases if possible.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets the display name to the user that might list account types to select from.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the method that will be used to create an account of this type.
		/// </summary>
		AccountFactoryMethod Create { get; }
		
		/// <summary>
		/// Gets the method that will be used to validate a account of this type.
		/// This method will connect to the server and return successfully or throw an exception.
		/// </summary>
		AccountValidationMethod Validate { get; }
	}
}

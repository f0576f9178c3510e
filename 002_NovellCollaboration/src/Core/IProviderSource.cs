namespace Novell.Collaboration.Core
{
	/// <summary>
	/// Implemented to provide instances of the Provider class for a given repository.
	/// </summary>
	public interface IProviderSource
	{
		/// <summary>
		/// Get a provider for a given account id. If this is called multiple times with the same
		/// account id, this should return the same object everytime.
		/// </summary>
		/// <param name="accountId">Unique identifier for an account.</param>
		Model.Provider ProviderFor(string accountId);
	}
}

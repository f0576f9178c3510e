namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Callback function for a collaboration server plugin to validate connection info
	/// for a new account. This method is responsible for connecting to the server with
	/// the provided info and returning successfully or throwing an exception.
	/// </summary>
	public delegate void AccountValidationMethod( string url, string username, string password, bool useDefaultWebProxy );
}

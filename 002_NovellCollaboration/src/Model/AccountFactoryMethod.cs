namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Callback function for a collaboration server plugin to create a new account object
	/// based on all the provided parameters.
	/// </summary>
	public delegate Account AccountFactoryMethod( string name, string url, string username, string password, bool useDefaultWebProxy );
}

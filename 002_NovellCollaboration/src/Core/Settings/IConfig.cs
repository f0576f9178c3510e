namespace Novell.Collaboration.Core.Settings
{
	/// <summary>
	/// Provides key/value pair access to data within named sections of a system-wide configuration store.
	/// </summary>
	public interface IConfig
	{
		/// <summary>
		/// Returns a handle for one named section.
		/// </summary>
		IConfigSection Section( string group, string key );
	}
}

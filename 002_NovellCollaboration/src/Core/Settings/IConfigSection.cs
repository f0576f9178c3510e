namespace Novell.Collaboration.Core.Settings
{
	/// <summary>
	/// Provides key/value pair access to data within a named section of a system-wide configuration store.
	/// </summary>
	public interface IConfigSection
	{
		/// <summary>
		/// Returns false when the name is missing, leaving value unusable.
		/// </summary>
		bool GetValue( string name, out object value );
		void SetValue( string name, object value );
	}
}

namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Identifies a place in the repository where documents can be stored.
	/// </summary>
	public interface Location
	{
		/// <summary>
		/// ContextName gives a fuller path-style name for display.
		/// </summary>
		string Id { get; }
		string Name { get; }
		string ContextName { get; }
	}
}

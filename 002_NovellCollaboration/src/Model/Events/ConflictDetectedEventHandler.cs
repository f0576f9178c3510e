namespace Novell.Collaboration.Model.Events
{
	/// <summary>
	/// Callback delegate for watching for conflicts.
	/// </summary>
	public delegate void ConflictDetectedEventHandler( object sender, ConflictDetectedEventArgs e );
}

namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Implementation should return Location objects for any id that it knows about, else null.
	/// </summary>
	public interface LocationCache
	{
		/// <summary>
		/// Returns null for any id it does not know.
		/// </summary>
		Location LocationFor( string folderId );
	}
}

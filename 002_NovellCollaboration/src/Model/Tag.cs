namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Base interface for any document tag.
	/// </summary>
	public interface Tag
	{
		/// <summary>
		/// Gets a unique identifier for this tag.
		/// </summary>
		string Id { get; }
		
		/// <summary>
		/// Gets the word or phrase that makes up the tag.
		/// </summary>
		string Label { get; }
		
		/// <summary>
		/// Gets a flag indicating whether this is a global tag (which applies across multiple
		/// resources) or just a local tag (which applies only on a single document or workspace).
		/// </summary>
		bool IsGlobal { get; }
	}
}

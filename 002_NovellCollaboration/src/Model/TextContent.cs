namespace Novell.Collaboration.Model
{
	/// <summary>
	/// General-purpose container for user-supplied textual data.  This can be used for things like
	/// a document's description, a user's status message, or other similar situations.
	/// </summary>
	public interface TextContent
	{
		/// <summary>
		/// Tells consumers whether Text must be treated as HTML or as plain text.
		/// </summary>
		TextFormat Format { get; }
		string Text { get; }
	}
}

using System;

namespace Novell.Collaboration.Model
{
	/// <summary>
	/// A comment about a document, including the Author, Date, and Body of the comment.
	/// </summary>
	public interface Comment
	{
		string Id { get; }
		UserBrief Author { get; }
		TextContent Body { get; }
		DateTime Date { get; }
	}
}

using System;

namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Defines a classification system used in the repository, if such a system exists.
	/// </summary>
	public interface FolderCategory
	{
		/// <summary>
		/// Gets a locally-unique identifier for this category. This is normally only used internally
		/// by the Library and Provider objects to perform look
		/// </summary>
		string Id		{ get; }
		
		/// <summary>
		/// Gets the friendly-name for this category, for usage in the UI.
		/// </summary>
		string Name		{ get; }
		
		/// <summary>
		/// Image shown for folders of this category.
		/// </summary>
		Uri Image { get; }
	}
}

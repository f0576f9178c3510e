using System;
using System.Collections.Generic;

namespace Novell.Collaboration.Model
{
	/// <summary>
	/// Detailed document information.
	/// </summary>
	public interface Document : DocumentBrief
	{
		/// <summary>
		/// Gets a flag indicating this object references the main (most recent) version of
		/// the document.
		/// </summary>
		bool IsCurrentVersion { get; }

		/// <summary>
		/// Gets a flag indicating this instance of the document object represents a read-only
		/// copy, as opposed to one the user can edit.
		/// </summary>
		bool IsReadOnly { get; }
		
		/// <summary>
		/// Gets a flag indicating the current user has permission to upload new versions of this document.
		/// </summary>
		bool CanVersion { get; }
		
		/// <summary>
		/// May be null when the document has not been deleted.
		/// </summary>
		UserDateTime Deleted { get; }
		TextContent Description { get; }
		
		/// <summary>
		/// Null when the document is not locked.
		/// </summary>
		DocumentLock Lock { get; }
		
		Rating Rating { get; }
		DocumentRights Rights { get; }
		ICollection<Tag> Tags { get; }
		
		/// <summary>
		/// Gets a URL that the user can open that will surface this document in a web browser.
		/// </summary>
		string Url { get; }

		/// <summary>
		/// A user-facing label; VersionKey is the value to pass to OpenFile and SaveFile.
		/// </summary>
		string Version { get; }
		string VersionKey { get; }
	}
}

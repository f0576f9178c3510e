using System;

namespace Novell.Collaboration.Model
{
	public interface Version
	{
		/// <summary>
		/// The version label identifies the current status of the document.
		/// </summary>
		string Id { get; }
		
		/// <summary>
		/// The version label identifies the current status of the document to a user facing identifier.
		/// </summary>
		string Version { get; }
		
		/// <summary>
		/// The user who modified the document and the date it was modified.
		/// </summary>
		UserDateTime Modified { get; }
		
		/// <summary>
		/// The file size in bytes of this particular document version.
		/// </summary>
		long Size { get; }

		/// <summary>
		/// Notes about what was included in this particular version.
		/// </summary>
		TextContent Note { get; }
		
		/// <summary>
		/// None means no status was assigned.
		/// </summary>
		VersionStatus Status { get; }
	}
}

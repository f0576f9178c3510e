using System;

namespace Novell.Collaboration.Model
{
	/// <summary>
	/// A version is a stamp of a collaboration server's state at a particular point in time.
	/// This enumeration documents the various values that a version might have.
	/// </summary>
	/// <see cref="Version"/>
	public enum VersionStatus
	{
		/// <summary>
		/// Explicit values; keep them fixed if they are persisted.
		/// </summary>
		None		= 0,
		Official	= 1,
		Draft		= 2,
		Obsolete	= 3
	}
}

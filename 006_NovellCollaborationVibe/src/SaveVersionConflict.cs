using System;
using Novell.Collaboration.Model.Exceptions;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// Raised by the file APIs when the server copy is newer than the version a save expected.
	/// </summary>
	internal class SaveVersionConflict : ServiceException
	{
		public SaveVersionConflict(string message) : base(message)
		{
		}

		public SaveVersionConflict(string message, Exception inner) : base(message, inner)
		{
		}
	}
}

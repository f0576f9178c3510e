/*
 * Carries a binder id together with its parent's id as a "parentId:binderId" string that folder
 * ids are built from and parsed back into.
 */
using System;
using Novell.Collaboration.Model.Exceptions;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// Identifies a binder together with its parent binder; rendered as "parentId:binderId".
	/// </summary>
	internal class VibeFolderId
	{
		public readonly Int64 ParentId;
		public readonly Int64 BinderId;

		public VibeFolderId(Int64 parentId, Int64 binderId)
		{
			ParentId = parentId;
			BinderId = binderId;
		}

		public static VibeFolderId Parse(String idStr)
		{
			String[] parts = (idStr ?? "").Split(':');
			Int64 parentId, binderId;
			// "12:34" gives parent 12 and binder 34; null, an empty string, a count of parts other
			// than two, or a part that is not a whole number raises InvalidIdException.
			if (parts.Length != 2 || !Int64.TryParse(parts[0], out parentId) || !Int64.TryParse(parts[1], out binderId))
			{
				throw new InvalidIdException(idStr);
			}
			return new VibeFolderId(parentId, binderId);
		}

		public override String ToString()
		{
			return String.Format("{0}:{1}", ParentId, BinderId);
		}
	}
}

using System;
using Novell.Collaboration.Vibe.Service;

namespace Novell.Collaboration.Vibe
{
	/// <summary>
	/// Names a user's photo attachment; ToString gives a file name for the image cache.
	/// </summary>
	public class VibePhotoId
	{
		public readonly Int64 UserId;
		public readonly Attachment Attachment;

		public VibePhotoId(Int64 userId, Attachment attachment)
		{
			UserId = userId;
			Attachment = attachment;
		}

		public override String ToString()
		{
			return String.Format("{0}_{1}_{2}", UserId, Attachment.id, Attachment.fileName);
		}
	}
}

/*
 * A folder id of Library type, which ToString renders as "l:" plus the id.
 */
using System;


namespace Novell.Collaboration.GroupWise
{
	internal class GwLibraryId : GwFolderId
	{
		public GwLibraryId(String id) 
		 : base(FolderType.Library, id)
		{
		}
	}
}

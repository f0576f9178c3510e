/*
 * Root libraries folder id with type Libraries and id "0", which renders as "r:0".
 */
namespace Novell.Collaboration.GroupWise
{
	internal class GwRootLibraryId : GwFolderId
	{
		public GwRootLibraryId()
		 :base(GwFolderId.FolderType.Libraries, "0")
		{
		}
	}
}

/*
 * A placeholder node that only shows the localized loading text; FolderTreeItem puts it in while
 * children are read and recognises it by type.
 */
using Novell.Collaboration.UX.Properties;

namespace Novell.Collaboration.UX.ViewModel.FolderTree
{
  class LoadingTreeItem : AbstractTreeItem
  {
    public LoadingTreeItem()
      :
      base(false)
    { }
    
    public override string Name
    {
      get
      {
        return Resources.FolderTree_Loading;
      }
    }
  }
}

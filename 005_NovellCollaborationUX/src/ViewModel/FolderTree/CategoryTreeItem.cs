/*
 * Groups the folders of one provider category under a single tree node, taking its name and, when
 * present, its image from the category. The constructor adds the first folder, and later folders
 * come through AddChild. Each folder is wrapped in a FolderTreeItem that shares this node's
 * background queue and provider.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using Novell.Collaboration.Model;

using Novell.Collaboration.UX.Util;

namespace Novell.Collaboration.UX.ViewModel.FolderTree
{
  public class CategoryTreeItem : AbstractTreeItem
  {
    public CategoryTreeItem(BackgroundTaskQueue background, Provider provider, FolderCategory category, Folder child)
      :
      base(false)
    {
      _background = background;
      _provider = provider;
      _category = category;

      _children = new List<TreeItem>();
      AddChild(child);
    }
    
    public override string Name
    {
      get
      {
        return _category.Name;
      }
    }
    
    public override Uri Image
    {
      get
      {
        Uri image = _category.Image;

        return image != null ? image : base.Image;
      }
    }
        
    /// <summary>
    /// The children are kept in a plain List, so BuildRootFolders adds every folder of the category
    /// before the root list is assigned to the view.
    /// </summary>
    public override System.Collections.Generic.ICollection<TreeItem> Children
    {
      get
      {
        return _children;
      }
    }

    /// <summary>
    /// Returns the new wrapper so the caller can use it as the item it just placed.
    /// </summary>
    public TreeItem AddChild(Folder child)
    {
      TreeItem item = new FolderTreeItem(_background, _provider, child);
      _children.Add(item);
      return item;
    }

    protected BackgroundTaskQueue _background;
    protected Provider _provider;
    protected FolderCategory _category;
    protected List<TreeItem> _children;
  }
}

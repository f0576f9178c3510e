/*
 * A lazily loaded tree node for one folder. When the folder may have children, it starts with a
 * single LoadingTreeItem placeholder. The first expansion queues a ReadChildrenTask, which reads
 * the child folders from the provider on the background queue. OnReadChildrenComplete then
 * replaces the placeholder with a FolderTreeItem per child, or with one ErrorTreeItem on failure.
 * Refresh puts the placeholder back and starts the same read, and _loading stops expansion from
 * queuing a second read while one runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Novell.Collaboration.Model;

using Novell.Collaboration.UX.Util;
using Novell.Collaboration.UX.Properties;

namespace Novell.Collaboration.UX.ViewModel.FolderTree
{
  public class FolderTreeItem : AbstractTreeItem
  {
    public FolderTreeItem(BackgroundTaskQueue background, Provider provider, Folder folder)
      :
      base(false)
    {
      _background = background;
      _provider = provider;
      _folder = folder;

      _children = new ObservableCollection<TreeItem>();

      // HasChildren is a nullable bool, and null (unknown) is treated like true so the node gets
      // an expandable placeholder; false leaves Children empty.
      if (_folder.HasChildren == null || _folder.HasChildren.Value)
      {
        _children.Add(new LoadingTreeItem());
      }
    }
    
    /// <summary>
    /// False only when the sole child is a placeholder or error node. After a failed read, Children
    /// holds one ErrorTreeItem, so the next expansion reads again, while a folder created with
    /// HasChildren false has zero children and counts as loaded.
    /// </summary>
    public bool IsLoaded { get { return _children.Count != 1 || !(_children[0] is LoadingTreeItem || _children[0] is ErrorTreeItem); } }
    public bool IsLoading { get { return _loading; } }
    
    public override Location Location { get { return _folder; } }
    
    public override string FolderId { get { return _folder.Id; } }

    public override string Name
    {
      get
      {
        return _folder.Name;
      }
    }
    
    public override Uri Image
    {
      get
      {
        Uri image = _folder.Image;

        return image != null ? image : base.Image;
      }
    }

    public override System.Collections.Generic.ICollection<TreeItem> Children
    {
      get
      {
        return _children;
      }
    }
    
    protected override void OnExpanded(bool expanding)
    {
      if (expanding && !IsLoaded && !IsLoading)
      {
        DoReadChildren();
      }
      
      base.OnExpanded(expanding);
    }
    
    private void DoReadChildren()
    {
      // Set before queuing so an expansion that arrives before completion sees IsLoading and does
      // not queue another read.
      _loading = true;
      _background.Run(new ReadChildrenTask(_provider, _folder, this, new BackgroundTaskComplete(OnReadChildrenComplete)));
    }
    
    private void OnReadChildrenComplete(System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      _loading = false;
      // Clearing first removes the placeholder; a successful read whose result is null or empty
      // leaves the node with no children.
      _children.Clear();

      if (e.Error != null)
      {
        _children.Add(new ErrorTreeItem());
      }
      else
      {
        List<Folder> children = e.Result as List<Folder>;

        if (children != null)
        {
          foreach (Folder child in children)
          {
            _children.Add(new FolderTreeItem(_background, _provider, child));
          }
        }
      }
    }
    
    /// <summary>
    /// When HasChildren is false the existing children are kept and nothing is read.
    /// </summary>
    public void Refresh()
    {
      if (_folder.HasChildren == null || _folder.HasChildren.Value)
      {
        _children.Clear();
        _children.Add(new LoadingTreeItem());

        DoReadChildren();
      }
    }
    
    /// <summary>
    /// Its Perform return value is the List&lt;Folder&gt; that OnReadChildrenComplete takes from
    /// e.Result.
    /// </summary>
    class ReadChildrenTask : DispatchedBackgroundTask
    {
      public ReadChildrenTask(Provider provider, Folder folder, System.Windows.Threading.DispatcherObject target, BackgroundTaskComplete completed)
        :
        base(target, completed)
      {
        _provider = provider;
        _folder = folder;
      }
      
      public override object Perform()
      {
        List<Folder> folders = _provider.ReadFolders(_folder.Id);

        return folders;
      }
      
      protected Provider _provider;
      protected Folder _folder;
    }
    
    private BackgroundTaskQueue _background;
    private Provider _provider;
    private Folder _folder;
    private ObservableCollection<TreeItem> _children;
    private bool _loading = false;
  }
}

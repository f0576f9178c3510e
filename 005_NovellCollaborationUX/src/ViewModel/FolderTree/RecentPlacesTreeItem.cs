/*
 * Builds the recent-places branch of the folder tree, with one RecentLocationTreeItem per recent
 * location of a provider. Refresh collects the ids recorded for the provider and reads those
 * folders in a background task. On success it drops every location the provider did not return,
 * from both the recent manager and this node, then updates the rest. RecentLocationTreeItem holds
 * a RecentLocation and swaps in a newer copy with the same id, announcing a Name change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

using Novell.Collaboration.Core.Recent;

using Novell.Collaboration.Model;

using Novell.Collaboration.UX.Util;

namespace Novell.Collaboration.UX.ViewModel.FolderTree
{
  class RecentLocationTreeItem : AbstractTreeItem
  {
    public RecentLocationTreeItem(RecentLocation location)
      :
      base(false)
    {
      _location = location;
    }
    
    /// <summary>
    /// Only a copy with the same id is accepted, and any other id throws; raising "Name" makes
    /// bound views re-read the new name.
    /// </summary>
    public void Update(RecentLocation location)
    {
      if (_location.Id != location.Id)
      {
        throw new InvalidOperationException("Can't update from an object with a different id");
      }
      
      _location = location;
      
      FirePropertyChanged("Name");
    }
    
    public override string FolderId { get { return _location.Id; } }
    public override Location Location
    {
      get
      {
        // A new LocationImpl is built from the stored id and name on every read.
        return new Novell.Collaboration.Model.Impl.LocationImpl(_location.Id, _location.Name);
      }
    }
    
    public override string Name
    {
      get
      {
        return _location.Name;
      }
    }

    protected RecentLocation _location;
  }

  public class RecentPlacesTreeItem : AbstractTreeItem
  {
    public RecentPlacesTreeItem(RecentActivityManager recentMgr, Provider provider, ICollection<RecentLocation> locations)
      :
      base(true)
    {
      _recentMgr = recentMgr;
      _provider = provider;

      // Built from the collection passed in, so later changes in the recent manager reach this
      // node only through OnRefreshRecentComplete.
      _children = new ObservableCollection<TreeItem>(locations.Select(l => new RecentLocationTreeItem(l)));
    }
    
    public override string Name
    {
      get
      {
        return Properties.Resources.FolderTree_Recent;
      }
    }
    
    public override System.Collections.Generic.ICollection<TreeItem> Children
    {
      get
      {
        return _children;
      }
    }
    
    public void Refresh(BackgroundTaskQueue background)
    {
      // Select is deferred, so the ids are produced when the task enumerates them, not at this
      // line.
      IEnumerable<string> ids = _recentMgr.Locations.ForProvider(_provider).Select(l => l.Id);

      background.Run(new RefreshRecentTask(_provider, ids, this, new BackgroundTaskComplete(OnRefreshRecentComplete)));
    }
        
    private void OnRefreshRecentComplete(System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      // An error or cancellation leaves both the recent manager and the children unchanged.
      if (e.Error == null && !e.Cancelled)
      {
        List<Folder> folders = e.Result as List<Folder>;
        List<RecentLocation> recent = _recentMgr.Locations.ForProvider(_provider);
        
        //Remove any locations that we couldn't get information for.  Usually becuase it no longer exists, or we no longer have rights to it.
        foreach (string id in recent.Select(r => r.Id).Except(folders.Select(f => f.Id)))
        {
          // Example: with recorded ids A, B and C and folders returned for A and C, Except yields
          // only B, so B leaves the manager and its child node is removed.
          _recentMgr.Locations.Remove(recent.Find(r => r.Id == id));
          // A place recorded after this node was built has no child here.
          _children.Remove(_children.FirstOrDefault(c => c.FolderId == id));
        }
        
        //Update any existing recent locations
        foreach (Folder folder in folders)
        {
          // A null result from Update leaves the tree alone; otherwise the child with the matching
          // FolderId receives the new copy.
          RecentLocation updated = _recentMgr.Locations.Update(_provider, folder);
          
          if (updated != null)
          {
            // The as cast means only RecentLocationTreeItem children are updated.
            RecentLocationTreeItem item = _children.FirstOrDefault(c => c.FolderId == updated.Id) as RecentLocationTreeItem;
            
            if (item != null)
            {
              item.Update(updated);
            }
          }
        }
      }
    }

    protected RecentActivityManager _recentMgr;
    protected Provider _provider;

    /// <summary>
    /// An ObservableCollection, so removals and the items' own Name changes reach bound views.
    /// </summary>
    private ObservableCollection<TreeItem> _children;

    /// <summary>
    /// Perform reads all the given ids in one provider call and returns the List&lt;Folder&gt; that
    /// OnRefreshRecentComplete expects.
    /// </summary>
    class RefreshRecentTask : DispatchedBackgroundTask
    {
      public RefreshRecentTask(Provider provider, IEnumerable<string> folderIds, System.Windows.Threading.DispatcherObject target, BackgroundTaskComplete completed)
        :
        base(target, completed)
      {
        _provider = provider;
        _folderIds = folderIds;
      }
      
      public override object Perform()
      {
        List<Folder> folders = _provider.ReadFoldersById(_folderIds);

        return folders;
      }
      
      protected Provider _provider;
      protected IEnumerable<string> _folderIds;
    }
  }
}

/*
 * Loads a provider's top-level folders in the background and publishes the tree into two read-only
 * dependency properties on a target object: the root items and a loading flag. DoReadFolders
 * empties the list, sets the flag and queues ReadFoldersTask. OnReadFoldersCompleted clears the
 * flag and either installs a single error node or builds the roots. BuildRootFolders puts a
 * recent-places node first when there are recent locations, groups folders of a known category
 * under one CategoryTreeItem, and adds all others as FolderTreeItems.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

using Novell.Collaboration.Core.Recent;

using Novell.Collaboration.Model;

using Novell.Collaboration.UX.ViewModel.FolderTree;

using Novell.Collaboration.UX.Util;

namespace Novell.Collaboration.UX.ViewModel
{
  class FolderTreeHelper : DispatcherObject
  {
    public FolderTreeHelper(BackgroundTaskQueue background, RecentActivityManager recentMgr, DependencyObject target, DependencyPropertyKey foldersProperty, DependencyPropertyKey isLoadingProperty)
    {
      _background = background;
      _recentMgr = recentMgr;
      _target = target;
      _IsLoadingProperty = isLoadingProperty;
      _FoldersProperty = foldersProperty;
    }
    
    /// <summary>
    /// The setter needs the stored key because the property is read-only, and each change assigns a
    /// whole new list rather than editing the current one.
    /// </summary>
    protected List<TreeItem> Folders
    {
      get
      {
        return (List<TreeItem>) _target.GetValue(_FoldersProperty.DependencyProperty);
      }
      set
      {
        _target.SetValue(_FoldersProperty, value);
      }
    }
    
    protected bool IsLoadingFolders
    {
      get
      {
        return (bool) _target.GetValue(_IsLoadingProperty.DependencyProperty);
      }
      set
      {
        _target.SetValue(_IsLoadingProperty, value);
      }
    }

    /// <summary>
    /// A null provider shows one error node at once, without queuing a task or touching the loading
    /// flag.
    /// </summary>
    public void DoReadFolders(Provider provider, bool refresh = false)
    {
      if (provider != null)
      {
        // The empty list is what views show while the read runs.
        Folders = new List<TreeItem>();
        IsLoadingFolders = true;

        _background.Run(new ReadFoldersTask(provider, this, new BackgroundTaskComplete(OnReadFoldersCompleted), refresh));
      }
      else
      {
        List<TreeItem> folders = new List<TreeItem>();
        folders.Add(new ErrorTreeItem(Properties.Resources.Err_Reading_Folders));
        Folders = folders;
      }
    }

    protected void OnReadFoldersCompleted(System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      // Cleared on every path; after a cancellation Folders stays the empty list set by
      // DoReadFolders.
      IsLoadingFolders = false;

      if (e.Error != null)
      {
        List<TreeItem> folders = new List<TreeItem>();
        folders.Add(new ErrorTreeItem(Properties.Resources.Err_Reading_Folders));
        Folders = folders;
      }
      else if (!e.Cancelled)
      {
        ReadFoldersTask.Result result = e.Result as ReadFoldersTask.Result;

        // Provider and refresh come back inside the result, so the roots are built for the
        // provider the read was started with.
        Folders = BuildRootFolders(result.Provider, result.Folders, result.Refresh);
      }
    }

    protected List<TreeItem> BuildRootFolders(Provider provider, List<Folder> folders, bool refresh)
    {
      List<TreeItem> result = new List<TreeItem>();
      Dictionary<string, FolderCategory> categories = provider.FolderCategories;
      Dictionary<string, CategoryTreeItem> treeCategories = new Dictionary<string, CategoryTreeItem>();

      // Without a recent manager no recent-places node is added, and one is added only when the
      // provider has at least one recent location.
      if(_recentMgr != null)
      {
        List<RecentLocation> recentLocations = _recentMgr.Locations.ForProvider(provider);

        if (recentLocations.Count > 0)
        {
          RecentPlacesTreeItem recent = new RecentPlacesTreeItem(_recentMgr, provider, recentLocations);

          result.Add(recent);
          // The refresh flag starts a second background read that prunes and renames the recent
          // entries.
          if (refresh)
          {
            recent.Refresh(_background);
          }
        }
      }

      foreach (Folder folder in folders)
      {
        TreeItem item = null;

        // Example: folders F1 and F2 in known category A, F3 in unknown category B, and F4 with
        // none. F1 creates the A node at its position in the list and F2 joins it, while F3 and F4
        // become top-level FolderTreeItems.
        if (folder.Category != null)
        {
          if (treeCategories.ContainsKey(folder.Category))
          {
            item = treeCategories[folder.Category].AddChild(folder);
          }
          else if (categories.ContainsKey(folder.Category))
          {
            item = new CategoryTreeItem(_background, provider, categories[folder.Category], folder);
            treeCategories.Add(folder.Category, (CategoryTreeItem) item);
            result.Add(item); 
          }
        }
        // Reached for folders with no category or with a category the provider does not list.
        if (item == null)
        {
          item = new FolderTreeItem(_background, provider, folder);
          result.Add(item);
        }

      }

      return result;
    }
    
    class ReadFoldersTask : DispatchedBackgroundTask
    {
      public ReadFoldersTask(Provider provider, DispatcherObject target, BackgroundTaskComplete completed, bool refresh)
        :
        base(target, completed)
      {
        _provider = provider;
        _refresh = refresh;
      }
    
      
      public override object Perform()
      {  
        List<Folder> folders = _provider.ReadFolders(null);
        Result result = new Result(_provider, folders, _refresh);
        return result;
      }
            
      protected Provider _provider;
      protected bool _refresh;

      /// <summary>
      /// Carries the provider and refresh flag along with the folders so the completion handler
      /// gets all three from e.Result.
      /// </summary>
      public class Result
      {
        public readonly Provider Provider;
        public readonly List<Folder> Folders;
        public readonly bool Refresh;
        
        public Result(Provider provider, List<Folder> folders, bool refresh)
        {
          Provider = provider;
          Folders = folders;
          Refresh = refresh;
        }
      }
    }

    private BackgroundTaskQueue _background;
    private RecentActivityManager _recentMgr;
    private DependencyObject _target;

    private DependencyPropertyKey _IsLoadingProperty;
    private DependencyPropertyKey _FoldersProperty;
  }
}

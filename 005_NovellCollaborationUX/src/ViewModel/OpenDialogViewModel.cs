/*
 * Holds the open dialog's state in WPF dependency properties for binding, so every property change
 * must happen on the thread that owns this object. Choosing an account connects to its provider,
 * records it as the last account, clears the folder and search, and hands the provider to
 * FolderTreeHelper to fill Folders. Selecting a tree folder or a remembered place sets _folderId.
 * Changes of folder, search text or extension filter all lead to RefreshItems, which starts one
 * read on _background and fills Items, IsLoadingItems and ItemsError in OnReadItemsComplete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using Novell.Collaboration.Core;
using Novell.Collaboration.Core.Recent;
using Novell.Collaboration.Model;
using Novell.Collaboration.UX.Util;
using Novell.Collaboration.UX.ViewModel.FolderTree;

namespace Novell.Collaboration.UX.ViewModel
{
  /// <summary>
  /// State of OpenDialog: the accounts, the chosen account's folder tree, and the documents of the
  /// selected folder or of a search, filtered by the chosen extensions. Reads run on a background
  /// queue and land back on the dialog's thread.
  /// </summary>
  public class OpenDialogViewModel : DependencyObject
  {
    protected ICollection<OnDemandProvider> _providers;
    protected FileExtensionFilter[] _extensions;
    protected RecentActivityManager _recentMgr;
    /// <summary>
    /// One queue serves both the folder helper, which receives it in the constructor, and the
    /// document reads started by RefreshItems.
    /// </summary>
    protected BackgroundTaskQueue _background = new BackgroundTaskQueue();
    private FolderTreeHelper _folderHelper;
    /// <summary>
    /// The folder the list shows when no search is active.
    /// </summary>
    protected string _folderId;

    /// <summary>
    /// providers must not be null, since FirstOrDefault is called on it; recentMgr may be null, and
    /// then no last account is read or written.
    /// </summary>
    public OpenDialogViewModel(ICollection<OnDemandProvider> providers, FileExtensionFilter[] extensions, RecentActivityManager recentMgr)
    {
      _providers = providers;
      // A null or empty array falls back to FileExtensionFilterImpl.Default, which is indexed at 0
      // a few lines below.
      _extensions = (extensions != null && extensions.Length > 0) ? extensions : FileExtensionFilterImpl.Default;
      _recentMgr = recentMgr;
      // Built before SelectedAccount is set, because the account change callback calls
      // DoReadFolders on it; it writes Folders and IsLoadingFolders through the property keys
      // passed here.
      _folderHelper = new FolderTreeHelper(_background, recentMgr, this, FoldersProperty, IsLoadingFoldersProperty);

      // Setting the filter runs RefreshItems through OnListOptionChanged; Provider is still null
      // at this point, so that call only clears Items.
      ExtensionFilter = _extensions[0];
      string last = (recentMgr != null) ? recentMgr.LastAccount : null;
      // The last used account is preferred, else the first. The change callback fires only when
      // the value differs from the current null, so with no providers no folder read is started
      // and Folders stays null.
      SelectedAccount = providers.FirstOrDefault(p => p.Account.Id == last) ?? providers.FirstOrDefault();
    }

    public ICollection<OnDemandProvider> Accounts { get { return _providers; } }
    public FileExtensionFilter[] Extensions { get { return _extensions; } }

    #region Account and Provider

    public static DependencyProperty SelectedAccountProperty = DependencyProperty.Register("SelectedAccount",
      typeof(OnDemandProvider), typeof(OpenDialogViewModel), new PropertyMetadata(null, OnSelectedAccountChanged));

    public OnDemandProvider SelectedAccount
    {
      get { return (OnDemandProvider)GetValue(SelectedAccountProperty); }
      set { SetValue(SelectedAccountProperty, value); }
    }

    public static DependencyPropertyKey ProviderProperty = DependencyProperty.RegisterReadOnly("Provider",
      typeof(Provider), typeof(OpenDialogViewModel), new PropertyMetadata(null));

    public Provider Provider
    {
      get { return (Provider)GetValue(ProviderProperty.DependencyProperty); }
      private set { SetValue(ProviderProperty, value); }
    }

    /// <summary>
    /// A failed connection leaves Provider null, so the tree shows the read error.
    /// </summary>
    private static void OnSelectedAccountChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      OpenDialogViewModel model = (OpenDialogViewModel)obj;
      OnDemandProvider account = e.NewValue as OnDemandProvider;
      Provider provider = null;
      if (account != null)
      {
        // Any exception while connecting is swallowed and leaves provider null; the account is
        // still remembered as the last one below.
        try
        {
          provider = account.Provider;
        }
        catch (Exception)
        {
        }
        if (model._recentMgr != null)
          model._recentMgr.LastAccount = account.Account.Id;
      }
      // Provider is set first so the RefreshItems calls triggered below see the new provider.
      // _folderId is cleared before SearchText so that, when clearing an active search fires
      // RefreshItems, no folder of the old account is listed; Items is then cleared in any case.
      model.Provider = provider;
      model._folderId = null;
      model.SearchText = null;
      model.Items = null;
      // Folders are read for the new provider, which is null after a failed connection.
      model._folderHelper.DoReadFolders(provider);
    }

    #endregion

    #region Folders

    public static DependencyPropertyKey FoldersProperty = DependencyProperty.RegisterReadOnly("Folders",
      typeof(List<TreeItem>), typeof(OpenDialogViewModel), new PropertyMetadata(null));

    public List<TreeItem> Folders { get { return (List<TreeItem>)GetValue(FoldersProperty.DependencyProperty); } }

    public static DependencyPropertyKey IsLoadingFoldersProperty = DependencyProperty.RegisterReadOnly("IsLoadingFolders",
      typeof(bool), typeof(OpenDialogViewModel), new PropertyMetadata(false));

    public bool IsLoadingFolders { get { return (bool)GetValue(IsLoadingFoldersProperty.DependencyProperty); } }

    public static DependencyProperty SelectedFolderProperty = DependencyProperty.Register("SelectedFolder",
      typeof(TreeItem), typeof(OpenDialogViewModel), new PropertyMetadata(null, OnSelectedFolderChanged));

    public TreeItem SelectedFolder
    {
      get { return (TreeItem)GetValue(SelectedFolderProperty); }
      set { SetValue(SelectedFolderProperty, value); }
    }

    /// <summary>
    /// Items without a folder (categories, recent places, errors) leave the list as it is.
    /// </summary>
    private static void OnSelectedFolderChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      TreeItem item = e.NewValue as TreeItem;
      if (item != null && item.FolderId != null)
        ((OpenDialogViewModel)obj).ListFolder(item.FolderId);
    }

    /// <summary>
    /// Opens a remembered place: its account is selected and the folder's documents are listed.
    /// </summary>
    public void SetLocation(PersistentLocation location)
    {
      OnDemandProvider account = _providers.FirstOrDefault(p => p.Account.Id == location.Account);
      if (account != null && location.Location != null)
      {
        // The account is set before ListFolder because a changed account clears _folderId; if the
        // account is already selected no callback runs and only the list is reloaded.
        SelectedAccount = account;
        ListFolder(location.Location.Id);
      }
    }

    #endregion

    #region Documents

    public static DependencyProperty ExtensionFilterProperty = DependencyProperty.Register("ExtensionFilter",
      typeof(FileExtensionFilter), typeof(OpenDialogViewModel), new PropertyMetadata(null, OnListOptionChanged));

    public FileExtensionFilter ExtensionFilter
    {
      get { return (FileExtensionFilter)GetValue(ExtensionFilterProperty); }
      set { SetValue(ExtensionFilterProperty, value); }
    }

    public static DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText",
      typeof(string), typeof(OpenDialogViewModel), new PropertyMetadata(null, OnListOptionChanged));

    /// <summary>
    /// While set, the list holds the search results instead of the folder's documents.
    /// </summary>
    public string SearchText
    {
      get { return (string)GetValue(SearchTextProperty); }
      set { SetValue(SearchTextProperty, value); }
    }


    private static void OnListOptionChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      ((OpenDialogViewModel)obj).RefreshItems();
    }

    public static DependencyPropertyKey ItemsProperty = DependencyProperty.RegisterReadOnly("Items",
      typeof(List<DocumentBrief>), typeof(OpenDialogViewModel), new PropertyMetadata(null));

    public List<DocumentBrief> Items
    {
      get { return (List<DocumentBrief>)GetValue(ItemsProperty.DependencyProperty); }
      private set { SetValue(ItemsProperty, value); }
    }

    public static DependencyPropertyKey IsLoadingItemsProperty = DependencyProperty.RegisterReadOnly("IsLoadingItems",
      typeof(bool), typeof(OpenDialogViewModel), new PropertyMetadata(false));

    public bool IsLoadingItems
    {
      get { return (bool)GetValue(IsLoadingItemsProperty.DependencyProperty); }
      private set { SetValue(IsLoadingItemsProperty, value); }
    }

    public static DependencyPropertyKey ItemsErrorProperty = DependencyProperty.RegisterReadOnly("ItemsError",
      typeof(string), typeof(OpenDialogViewModel), new PropertyMetadata(null));

    public string ItemsError
    {
      get { return (string)GetValue(ItemsErrorProperty.DependencyProperty); }
      private set { SetValue(ItemsErrorProperty, value); }
    }

    public static DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem",
      typeof(DocumentBrief), typeof(OpenDialogViewModel), new PropertyMetadata(null));

    public DocumentBrief SelectedItem
    {
      get { return (DocumentBrief)GetValue(SelectedItemProperty); }
      set { SetValue(SelectedItemProperty, value); }
    }

    protected void ListFolder(string folderId)
    {
      _folderId = folderId;
      // With a search active, clearing SearchText fires OnListOptionChanged, which refreshes with
      // the new _folderId already in place; calling RefreshItems as well would start a second
      // read.
      if (!String.IsNullOrEmpty(SearchText))
        SearchText = null;
      else
        RefreshItems();
    }

    public void ClearSearch()
    {
      SearchText = null;
    }

    /// <summary>
    /// Reads the folder tree again, then the list.
    /// </summary>
    public void Refresh()
    {
      // The document list is refreshed straight after the tree read is started, without waiting
      // for it.
      _folderHelper.DoReadFolders(Provider, true);
      RefreshItems();
    }

    /// <summary>
    /// "All files" asks the provider for every document.
    /// </summary>
    protected void RefreshItems()
    {
      // Values are copied into locals because the read lambdas run on the background queue, where
      // this object's dependency properties cannot be read from another thread.
      Provider provider = Provider;
      string search = SearchText;
      string folderId = _folderId;
      FileExtensionFilter filter = ExtensionFilter;
      // A null extension array means no filtering: with "All files" chosen, or no filter at all,
      // the provider receives null.
      string[] extensions = (filter == null || FileExtensionFilterImpl.IsAllFiles(filter)) ? null : filter.Extensions;

      // Selection and error are cleared at once, while Items keeps the old list until the read
      // completes.
      SelectedItem = null;
      ItemsError = null;
      // Nothing to read without a provider, or with neither a search nor a folder; this is the
      // state right after an account change.
      if (provider == null || (String.IsNullOrEmpty(search) && folderId == null))
      {
        Items = null;
        return;
      }

      IsLoadingItems = true;
      Func<object> read;
      // A non-empty search takes precedence, and the folder id is ignored while searching.
      if (!String.IsNullOrEmpty(search))
        read = () => provider.Search(search, extensions);
      else
        read = () => provider.ListDocuments(folderId, extensions);
      _background.Run(new DelegateBackgroundTask(read, this, OnReadItemsComplete));
    }

    private void OnReadItemsComplete(RunWorkerCompletedEventArgs e)
    {
      IsLoadingItems = false;
      // A failed read empties the list and shows a fixed message; a cancelled one keeps the list
      // shown before, and a result that is not a List<DocumentBrief> becomes null.
      if (e.Error != null)
      {
        Items = null;
        ItemsError = Properties.Resources.Open_ItemList_Error;
      }
      else if (!e.Cancelled)
      {
        Items = e.Result as List<DocumentBrief>;
      }
    }

    #endregion

    /// <summary>
    /// The same manager that receives LastAccount on each account change; it may be null.
    /// </summary>
    public RecentActivityManager RecentManager { get { return _recentMgr; } }
  }
}

/*
 * Holds the state of a folder picker for one provider fixed at construction. The constructor hands
 * the provider to FolderTreeHelper, which fills Folders and IsLoadingFolders through the read-only
 * property keys, using _background. SelectedFolder has no change callback, so it only records the
 * user's choice for the dialog to read.
 */
using System.Collections.Generic;
using System.Windows;

using Novell.Collaboration.Model;
using Novell.Collaboration.UX.Util;
using Novell.Collaboration.UX.ViewModel.FolderTree;

namespace Novell.Collaboration.UX.ViewModel
{
  /// <summary>
  /// State of SelectFolder: one provider's folder tree and the chosen folder.
  /// </summary>
  public class SelectFolderViewModel : DependencyObject
  {
    protected Provider _provider;
    protected BackgroundTaskQueue _background = new BackgroundTaskQueue();
    private FolderTreeHelper _folderHelper;

    public SelectFolderViewModel(Provider provider)
    {
      _provider = provider;
      // No recent manager is passed, and the helper must exist before the tree read starts on the
      // next line.
      _folderHelper = new FolderTreeHelper(_background, null, this, FoldersProperty, IsLoadingFoldersProperty);
      _folderHelper.DoReadFolders(provider);
    }

    public Provider Provider { get { return _provider; } }

    public static DependencyPropertyKey FoldersProperty = DependencyProperty.RegisterReadOnly("Folders",
      typeof(List<TreeItem>), typeof(SelectFolderViewModel), new PropertyMetadata(null));

    public List<TreeItem> Folders { get { return (List<TreeItem>)GetValue(FoldersProperty.DependencyProperty); } }

    public static DependencyPropertyKey IsLoadingFoldersProperty = DependencyProperty.RegisterReadOnly("IsLoadingFolders",
      typeof(bool), typeof(SelectFolderViewModel), new PropertyMetadata(false));

    public bool IsLoadingFolders { get { return (bool)GetValue(IsLoadingFoldersProperty.DependencyProperty); } }

    /// <summary>
    /// Unlike the open dialog, selecting a folder starts no read here.
    /// </summary>
    public static DependencyProperty SelectedFolderProperty = DependencyProperty.Register("SelectedFolder",
      typeof(TreeItem), typeof(SelectFolderViewModel), new PropertyMetadata(null));

    public TreeItem SelectedFolder
    {
      get { return (TreeItem)GetValue(SelectedFolderProperty); }
      set { SetValue(SelectedFolderProperty, value); }
    }
  }
}

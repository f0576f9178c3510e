/*
 * Gives LoadingTreeItem instances the Loading template and every other tree item the Normal one.
 */
namespace Novell.Collaboration.UX.Selectors
{
    using Novell.Collaboration.UX.ViewModel.FolderTree;
    using System.Windows;
    using System.Windows.Controls;

    public class TreeItemTemplateSelector : LoadingItemTemplateSelector
    {
        protected override bool IsItemLoading(object item)
        {
            return (item is LoadingTreeItem);
        }
    }
}

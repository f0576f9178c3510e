/*
 * Treats only LoadingLocationItem instances as loading, so they get the Loading template and all
 * other items get the Normal one.
 */
namespace Novell.Collaboration.UX.Selectors
{
    using System.Windows;
    using System.Windows.Controls;

    public class LocationItemTemplateSelector : LoadingItemTemplateSelector
    {
        protected override bool IsItemLoading(object item)
        {
            return (item is ViewModel.SaveLocation.LoadingLocationItem);
        }
    }
}

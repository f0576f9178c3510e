/*
 * Chooses between a Loading and a Normal data template for each item, with each subclass deciding
 * which items count as loading.
 */
namespace Novell.Collaboration.UX.Selectors
{
    using Novell.Collaboration.UX.ViewModel.FolderTree;
    using Novell.Collaboration.UX.ViewModel.SaveLocation;
    using System.Windows;
    using System.Windows.Controls;

    public abstract class LoadingItemTemplateSelector : DataTemplateSelector
    {
        protected DataTemplate _loading;
        protected DataTemplate _normal;

        protected LoadingItemTemplateSelector()
        {
        }

        protected abstract bool IsItemLoading(object item);
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // WPF calls this for each item; the result is null if Normal was never assigned.
            return (this.IsItemLoading(item) ? this.Loading : this.Normal);
        }

        public DataTemplate Loading
        {
            get
            {
                // With no Loading template set, loading items fall back to the Normal template.
                return (this._loading ?? this._normal);
            }
            set
            {
                this._loading = value;
            }
        }

        public DataTemplate Normal
        {
            get
            {
                return this._normal;
            }
            set
            {
                this._normal = value;
            }
        }
    }
}

/*
 * Lets the user pick a folder of one provider through a SelectFolderViewModel used as DataContext.
 * A tree selection change stores the chosen TreeItem in the model. Accept is enabled only when
 * that item has a Location and closes the dialog with DialogResult true. Folder then returns that
 * Location.
 */
namespace Novell.Collaboration.UX
{
    using Novell.Collaboration.Core;
    using Novell.Collaboration.Model;
    using Novell.Collaboration.UX.ViewModel;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Markup;

    public partial class SelectFolder : Window
    {
        protected SelectFolderViewModel _model;
        public static RoutedCommand Accept = new RoutedCommand();

        public SelectFolder(Novell.Collaboration.Model.Provider provider)
        {
            this._model = new SelectFolderViewModel(provider);
            base.DataContext = this._model;
            this.InitializeComponent();
        }

        private void CanAccept(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ((this._model.SelectedFolder != null) && (this._model.SelectedFolder.Location != null));
        }

        private void OnAccept(object sender, ExecutedRoutedEventArgs e)
        {
            base.DialogResult = true;
        }

        private void OnFolderSelected(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A selected node that is not a TreeItem is stored as null, which disables Accept and
            // makes Folder null.
            this._model.SelectedFolder = e.NewValue as ViewModel.FolderTree.TreeItem;
        }

        public Novell.Collaboration.Model.Location Folder
        {
            get
            {
                return ((this._model.SelectedFolder != null) ? this._model.SelectedFolder.Location : null);
            }
        }
    }
}

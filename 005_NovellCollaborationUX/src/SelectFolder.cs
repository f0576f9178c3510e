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

    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public class SelectFolder : Window, IComponentConnector
    {
        private bool _contentLoaded;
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

        [DebuggerNonUserCode]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Application.LoadComponent(this, new Uri("/Novell.Collaboration.UX;component/selectfolder.xaml", UriKind.Relative));
            }
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((CommandBinding)target).CanExecute += new CanExecuteRoutedEventHandler(this.CanAccept);
                    ((CommandBinding)target).Executed += new ExecutedRoutedEventHandler(this.OnAccept);
                    return;

                case 2:
                    ((System.Windows.Controls.TreeView)target).SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(this.OnFolderSelected);
                    return;
            }
            this._contentLoaded = true;
        }

        private void OnAccept(object sender, ExecutedRoutedEventArgs e)
        {
            base.DialogResult = true;
        }

        private void OnFolderSelected(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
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

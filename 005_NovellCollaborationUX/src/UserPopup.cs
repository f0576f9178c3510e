namespace Novell.Collaboration.UX
{
    using Novell.Collaboration.Model;
    using Novell.Collaboration.UX.ViewModel;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Markup;

    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public class UserPopup : System.Windows.Controls.Primitives.Popup, IComponentConnector
    {
        internal UserDetails _details;
        private bool _contentLoaded;
        protected UserDetailsViewModel _model;

        public UserPopup(Provider provider)
        {
            this._model = new UserDetailsViewModel(provider);
            base.DataContext = this._model;
            this.InitializeComponent();
            this._details.ImageFailed += delegate (object o, ExceptionRoutedEventArgs e) {
                this._model.ClearPhoto();
            };
            DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(UserDetailsViewModel.IsLoadingProperty.DependencyProperty, typeof(UserDetailsViewModel));
            if (descriptor != null)
            {
                descriptor.AddValueChanged(this._model, delegate (object sender, EventArgs args) {
                    CommandManager.InvalidateRequerySuggested();
                });
            }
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
                Application.LoadComponent(this, new Uri("/Novell.Collaboration.UX;component/userpopup.xaml", UriKind.Relative));
            }
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((CommandBinding)target).Executed += new ExecutedRoutedEventHandler(this.OnClose);
                    return;

                case 2:
                    this._details = (UserDetails)target;
                    return;
            }
            this._contentLoaded = true;
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            base.IsOpen = false;
        }

        public UserBrief User
        {
            get
            {
                return this._model.User;
            }
            set
            {
                this._model.User = value;
            }
        }
    }
}

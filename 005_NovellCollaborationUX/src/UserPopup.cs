/*
 * Popup showing a user's details, loaded through a UserDetailsViewModel that is created for the
 * given provider and used as DataContext. Assigning User hands the user to the model, and OnClose
 * closes the popup.
 */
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

    public partial class UserPopup : System.Windows.Controls.Primitives.Popup
    {
        protected UserDetailsViewModel _model;

        public UserPopup(Provider provider)
        {
            this._model = new UserDetailsViewModel(provider);
            base.DataContext = this._model;
            this.InitializeComponent();
            // If the details image cannot load, the model's photo is cleared.
            this._details.ImageFailed += delegate (object o, ExceptionRoutedEventArgs e) {
                this._model.ClearPhoto();
            };
            // Listens for changes to the model's IsLoading dependency property and makes WPF
            // requery CanExecute each time. Commands that depend on the loading state then refresh
            // without waiting for other input.
            DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(UserDetailsViewModel.IsLoadingProperty.DependencyProperty, typeof(UserDetailsViewModel));
            // FromProperty returns null when no descriptor exists, and then no listener is
            // attached.
            if (descriptor != null)
            {
                descriptor.AddValueChanged(this._model, delegate (object sender, EventArgs args) {
                    CommandManager.InvalidateRequerySuggested();
                });
            }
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

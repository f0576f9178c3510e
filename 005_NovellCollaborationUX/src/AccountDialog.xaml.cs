/*
 * Shows an account form whose fields bind to an AccountViewModel, except the password, which sits
 * in a PasswordBox and is copied to and from the model by hand. OK sets DialogResult from inside
 * the model's validation callback, and callers then build the account with CreateAccount.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Novell.Collaboration.Model;
using Novell.Collaboration.Core.Accounts;
using Novell.Collaboration.UX.ViewModel;

namespace Novell.Collaboration.UX
{
	public partial class AccountDialog : Window
    {
        private AccountViewModel _model;

        public AccountDialog() : this(null)
        {
        }

        public AccountDialog(Account edit)
        {
            // A null account, as passed by the parameterless constructor, goes straight to the
            // view model.
            _model = new AccountViewModel(edit);
            this.DataContext = _model;
            InitializeComponent();
            // PasswordBox.Password cannot be data-bound, so the stored password is filled in here.
            _password.Password = _model.Password;
        }

        public Account CreateAccount()
        {
            return AccountManager.Create(
                _model.Type.Id,
                _model.Name,
                _model.Url,
                _model.UserName,
                _password.Password,
				_model.UseDefaultWebProxy);
        }

        public Account GetUpdatedAccount()
        {
            // Builds a new account from the current fields rather than changing the one given to
            // the constructor.
            return CreateAccount();
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // The model gets the typed password so validation can check it.
            _model.Password = _password.Password;
            _model.Validate(() => { DialogResult = true; });
        }

        private void OnTextGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var textBox = sender as TextBox;
            textBox.SelectAll();
        }

        private void OnPassGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var passwordBox = sender as PasswordBox;
            passwordBox.SelectAll();
        }

        private void OnUrlErrorClosed(object sender, EventArgs e)
        {
            // Clears the message once the user closes the URL error.
            _model.UrlErrorText = null;
        }

        private void OnLoginErrorClosed(object sender, EventArgs e)
        {
            _model.LoginErrorText = null;
        }
    }
}

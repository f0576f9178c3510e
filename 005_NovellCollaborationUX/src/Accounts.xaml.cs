/*
 * Window that lists accounts through an AccountsViewModel and routes the Add, Edit and Remove
 * commands to it. Add and Edit open an AccountDialog owned by this window, and they change the
 * model only when that dialog returns true. Edit and Remove act on the account selected in the
 * list box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// Interaction logic for Accounts.xaml
	/// </summary>
	public partial class Accounts : Window
	{
		public static RoutedCommand Add = new RoutedCommand();
		public static RoutedCommand Edit = new RoutedCommand();
		public static RoutedCommand Remove = new RoutedCommand();

		protected ViewModel.AccountsViewModel _model;

		public Accounts(Core.Accounts.AccountManager acctMgr)
		{
			// DataContext is set before InitializeComponent, so the bindings created while the
			// XAML loads already see the model.
			_model = new ViewModel.AccountsViewModel(acctMgr);
			DataContext = _model;

			InitializeComponent();
		}

		private void OnAdd(object sender, ExecutedRoutedEventArgs e)
		{
			AccountDialog dlg = new AccountDialog();
			dlg.Owner = this;
			if (dlg.ShowDialog() == true)
			{
				// Nothing is added when the dialog is cancelled, so the model only receives
				// accounts the user has confirmed.
				_model.Add(dlg.CreateAccount());
			}
		}

		private void OnEdit(object sender, ExecutedRoutedEventArgs e)
		{
			Model.Account acct = (Model.Account)lbAccounts.SelectedItem;

			AccountDialog dlg = new AccountDialog(acct);
			dlg.Owner = this;
			if (dlg.ShowDialog() == true)
			{
				Model.Account updated = dlg.GetUpdatedAccount();
				// Both the original and the edited account are passed, so the model can find the
				// entry to replace.
				_model.Update(acct, updated);
			}
		}

		private void OnRemove(object sender, ExecutedRoutedEventArgs e)
		{
			Model.Account acct = (Model.Account)lbAccounts.SelectedItem;
			_model.Remove(acct);
		}

		private void IsAccountSelected(object sender, CanExecuteRoutedEventArgs e)
		{
			// A null selection disables every command that uses this handler.
			e.CanExecute = (lbAccounts.SelectedItem != null);
		}

		private void OnDoubleClickAccount(object sender, MouseButtonEventArgs e)
		{
			// Going through the Edit command reuses its CanExecute check, so a double-click that
			// Edit would reject does nothing.
			if (Edit.CanExecute(null, (IInputElement)sender))
				Edit.Execute(null, (IInputElement)sender);
		}

		private void OnCancel(object sender, ExecutedRoutedEventArgs e)
		{
			// Setting DialogResult closes a window that was shown with ShowDialog.
			this.DialogResult = false;
		}
	}
}

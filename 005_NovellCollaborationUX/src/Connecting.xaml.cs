/*
 * Dialog shown while an account connects in the background. On load, a BackgroundWorker calls
 * Connect with the account. On completion either Error or Provider is set, and the dialog closes
 * with true in both cases, so callers must check Error before using Provider.
 */
using System;
using System.ComponentModel;
using System.Windows;

using NM = Novell.Collaboration.Model;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// Interaction logic for Connecting.xaml
	/// </summary>
	public partial class Connecting : Window
	{
		protected NM.Account _account;
		protected BackgroundWorker _background;

		protected Exception _error;
		protected NM.Provider _provider;

		public Connecting( NM.Account account )
		{
			_account = account;
			DataContext = _account;

			InitializeComponent();
		}

		public Exception Error
		{
			get { return _error; }
		}

		public NM.Provider Provider
		{
			get { return _provider; }
		}

		private void OnLoad( object sender, RoutedEventArgs e )
		{
			// The worker is created on load, so completion is raised through the window's
			// synchronization context and can set DialogResult.
			_background = new BackgroundWorker();
			_background.DoWork += new DoWorkEventHandler( AsyncConnect );
			_background.RunWorkerCompleted += new RunWorkerCompletedEventHandler( OnConnectComplete );
			_background.RunWorkerAsync( _account );
		}

		private void AsyncConnect( object sender, DoWorkEventArgs e )
		{
			NM.Account acct = e.Argument as NM.Account;
			// This runs on the worker thread; an exception from Connect reaches the completion
			// handler as e.Error.
			e.Result = acct.Connect();
		}

		private void OnConnectComplete( object sender, RunWorkerCompletedEventArgs e )
		{
			if ( e.Error != null )
			{
				_error = e.Error;
			}
			else
			{
				// A result that is not a Provider leaves Provider null.
				_provider = e.Result as NM.Provider;
			}
			DialogResult = true;
		}
	}
}

/*
 * Runs a caller-supplied action on a BackgroundWorker once the window has loaded, showing Message
 * in the meantime. When the action finishes, it closes with DialogResult true and keeps any thrown
 * exception in Error.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// Interaction logic for BackgroundTaskDialog.xaml
	/// </summary>
	public partial class BackgroundTaskDialog : Window
	{
		protected Action _task;
		protected string _message;
		protected BackgroundWorker _background;
		protected Exception _error;

		public BackgroundTaskDialog( Action task, string message )
		{
			_task = task;
			_message = message;
			DataContext = this;
			InitializeComponent();
		}

		public Exception Error
		{
			get { return _error; }
		}

		public string Message
		{
			get { return _message; }
		}

		#region UI Event Handlers -

		void OnLoad(object sender, RoutedEventArgs e)
		{
			_background = new BackgroundWorker();
			_background.DoWork += AsyncTask;
			_background.RunWorkerCompleted += OnTaskComplete;
			// The action travels as the worker argument. AsyncTask runs it on a pool thread, where
			// the worker catches any exception and hands it to OnTaskComplete as e.Error.
			_background.RunWorkerAsync(_task);
		}

		#endregion

		void AsyncTask( object sender, DoWorkEventArgs e )
		{
			Action task = e.Argument as Action;
			task();
		}

		void OnTaskComplete( object sender, RunWorkerCompletedEventArgs e )
		{
			if (e.Error != null)
			{
				_error = e.Error;
			}

			// The dialog closes as successful even when the task threw, so callers must read Error
			// after it closes.
			DialogResult = true;
		}
	}
}

/*
 * Shows the upload manager's pending uploads in a window and lets the user view, upload or delete
 * the selected one. The constructor wraps each pending upload in a view model inside an observable
 * collection, and the window binds to it through itself. Handlers for the manager's
 * PendingChanged, UploadStarted and UploadComplete events are attached on Loaded and detached on
 * close. Each handler hands its work to the dispatcher, and only the UI-thread half touches the
 * collection, matching entries by Key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Microsoft.Win32;
using Novell.Collaboration.Core;
using Novell.Collaboration.Model;
using Novell.Collaboration.UX.Util;
using Novell.Collaboration.UX.ViewModel;
using Novell.Collaboration.Core.Files;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// Interaction logic for ManagePending.xaml
	/// </summary>
	public partial class ManagePending : Window
	{
		#region Constructor

		/// <summary>
		/// Takes a snapshot of the manager's Pending list; the event handlers that keep it current
		/// are attached only once the window has loaded.
		/// </summary>
		public ManagePending(UploadManager uploadMgr, IProviderSource providerSource)
		{
			_uploadManager = uploadMgr;
			_providerSource = providerSource;
			_pending = new ObservableCollection<PendingUploadViewModel>();
			foreach (PendingUpload upload in _uploadManager.Pending)
			{
				_pending.Add(new PendingUploadViewModel(upload));
			}
			// Binding the window to itself lets the XAML reach PendingUploads.
			this.DataContext = this;
			InitializeComponent();
		}

		#endregion

		#region Member Data

		protected UploadManager _uploadManager;
		protected IProviderSource _providerSource;
		protected ObservableCollection<PendingUploadViewModel> _pending;

		#endregion

		#region (public) PendingUploads

		public ObservableCollection<PendingUploadViewModel> PendingUploads
		{
			get
			{
				return _pending;
			}
		}

		#endregion

		#region Events

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// These subscriptions are paired with the removals in OnClosed, so the manager stops
			// holding this window's handlers once it closes.
			_uploadManager.PendingChanged += this.OnPendingChanged;
			_uploadManager.UploadStarted += this.OnUploadStarted;
			_uploadManager.UploadComplete += this.OnUploadComplete;
		}

		protected override void OnClosed(EventArgs e)
		{
			_uploadManager.PendingChanged -= this.OnPendingChanged;
			_uploadManager.UploadStarted -= this.OnUploadStarted;
			_uploadManager.UploadComplete -= this.OnUploadComplete;
			base.OnClosed(e);
		}

		public void OnPendingChanged(PendingEventArgs e)
		{
			// BeginInvoke queues the update on the UI thread and returns at once, because the
			// bound collection may only be changed there.
			Dispatcher.BeginInvoke(new Action<PendingEventArgs>(OnPendingChangedUI), e);
		}

		public void OnPendingChangedUI(PendingEventArgs e)
		{
			PendingUploadViewModel removedVM;
			// Removal runs before addition: an event carrying Removed with key K and an Added
			// upload drops K's entry and then appends the new one at the end.
			if (e.Removed != null)
			{
				// remove viewmodel
				removedVM = _pending.FirstOrDefault(vm => vm.Key == e.Removed.Key);
				if (removedVM != null)
				{
					_pending.Remove(removedVM);
				}
			}

			//add any new viewmodels
			if (e.Added != null)
			{
				_pending.Add(new PendingUploadViewModel(e.Added));
			}
		}

		public void OnUploadStarted(UploadEventArgs e)
		{
			// Invoke blocks the raising thread until the UI update has run, unlike the
			// asynchronous BeginInvoke used for PendingChanged.
			Dispatcher.Invoke(new Action<UploadEventArgs>(OnUploadStartedUI), e);
		}

		public void OnUploadStartedUI(UploadEventArgs e)
		{
			// An upload whose key is not in the list is ignored.
			PendingUploadViewModel vm = _pending.FirstOrDefault(v => v.Key == e.Upload.Key);
			if (vm != null)
			{
				vm.IsSaving = true;
			}
		}

		public void OnUploadComplete(UploadEventArgs e)
		{
			Dispatcher.Invoke(new Action<UploadEventArgs>(OnUploadCompleteUI), e);
		}

		public void OnUploadCompleteUI(UploadEventArgs e)
		{
			PendingUploadViewModel vm = _pending.FirstOrDefault(v => v.Key == e.Upload.Key);
			if (vm != null)
			{
				vm.IsSaving = false;
			}
		}

		// Commands

		public static RoutedCommand DeletePending = new RoutedCommand();
		public static RoutedCommand UploadPending = new RoutedCommand();
		public static RoutedCommand ViewPending = new RoutedCommand();

		private void OnDoubleClickPending(object sender, MouseEventArgs e)
		{
			// Raises ViewPending from the clicked element so the command binding handles it.
			ViewPending.Execute(null, sender as IInputElement);
		}

		private void IsPendingSelected(object sender, CanExecuteRoutedEventArgs e)
		{
			// Enables a command only while a list item is selected.
			e.CanExecute = _lvPending.SelectedItem != null;
		}

		private void OnViewPending(object sender, ExecutedRoutedEventArgs e)
		{
			PendingUploadViewModel vm = _lvPending.SelectedItem as PendingUploadViewModel;
			if (vm != null)
			{
				try
				{
					// Opens the upload's directory through the shell; any failure is swallowed and
					// the dialog stays as it is.
					Process.Start(vm.Upload.FileUploadDir);
				}
				catch (Exception)
				{
				}
			}
		}

		private void OnUploadPending(object sender, ExecutedRoutedEventArgs e)
		{
			PendingUploadViewModel vm = _lvPending.SelectedItem as PendingUploadViewModel;
			if (vm != null)
			{
				// The list is not edited here; it changes only when the manager raises its events.
				_uploadManager.UploadPending(_providerSource, vm.Upload);
			}
		}

		private void OnDeletePending(object sender, ExecutedRoutedEventArgs e)
		{
			PendingUploadViewModel vm = _lvPending.SelectedItem as PendingUploadViewModel;
			if (vm != null)
			{
				_uploadManager.DeletePending(vm.Upload);
			}
		}

		private void OnCloseDialog(object sender, ExecutedRoutedEventArgs e)
		{
			// Setting DialogResult closes a window shown with ShowDialog.
			this.DialogResult = false;
		}

		#endregion
	}
}

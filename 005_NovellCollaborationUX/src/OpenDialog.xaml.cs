/*
 * Lets the user browse, search and pick a document from the supplied providers, with its state
 * held in an OpenDialogViewModel that serves as the data context. Command handlers pass search,
 * refresh, clear and folder selection to the view model. ReturnResult closes the dialog with a
 * true result, and only while a document is selected. Afterwards, callers read Provider and
 * SelectedItem, which come from the view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Novell.Collaboration.Core;
using Novell.Collaboration.Core.Recent;
using Novell.Collaboration.Model;
using Novell.Collaboration.UX.Util;
using Novell.Collaboration.UX.ViewModel;
using Novell.Collaboration.UX.ViewModel.FolderTree;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// Interaction logic for OpenDialog.xaml
	/// </summary>
	public partial class OpenDialog : Window
	{
		#region Mode

		public enum Mode
		{
			Open = 0,
			Save = 1,
		}

		#endregion

		#region Member Data

		protected OpenDialogViewModel _model;
		protected UserPopup _userpopup;

		#endregion

		#region Constructor

		public OpenDialog(ICollection<OnDemandProvider> providers, FileExtensionFilter[] extensions,  RecentActivityManager recentMgr)
		{
			// The model is set as the data context before InitializeComponent, so bindings resolve
			// as the XAML loads.
			_model = new OpenDialogViewModel(providers, extensions,recentMgr);
			this.DataContext = _model;
			InitializeComponent();
		}

		#endregion

		#region UserPopup

		/// <summary>
		/// Created on first access with the model's provider at that moment and reused after that.
		/// </summary>
		protected UserPopup UserPopup
		{
			get
			{
				if (_userpopup == null)
				{
					_userpopup = new UserPopup(_model.Provider);
				}
				return _userpopup;
			}
		}

		#endregion

		#region Provider

		public Provider Provider
		{
			get { return _model.Provider; }
		}

		#endregion

		#region SelectedItem

		/// <summary>
		/// Read after the dialog returns true to get the chosen document.
		/// </summary>
		public DocumentBrief SelectedItem
		{
			get { return _model.SelectedItem; }
		}

		#endregion

		#region NavigateTo

		public void NavigateTo(PersistentLocation location)
		{
			//go to the recent location
			_model.SetLocation(location);
		}

		#endregion

		#region Events

		// Commands

		public static RoutedCommand ClearSearch = new RoutedCommand();
		public static RoutedCommand ReturnResult = new RoutedCommand();

		#region CanReturnResult

		private void CanReturnResult(object sender, CanExecuteRoutedEventArgs e)
		{
			// Enables returning only while a document is selected.
			e.CanExecute = _model.SelectedItem != null;
		}

		#endregion
		#region OnReturnResult

		private void OnReturnResult(object sender, ExecutedRoutedEventArgs e)
		{
			this.DialogResult = true;
		}

		#endregion

		#region CanSearch

		private void CanSearch(object sender, CanExecuteRoutedEventArgs e)
		{
			// A null parameter counts as empty, so search is enabled only for non-empty text;
			// whitespace such as " " has length 1 and passes.
			string toSearch = (e.Parameter != null) ? e.Parameter.ToString() : "";
			e.CanExecute = toSearch.Length > 0;
		}

		#endregion
		#region OnSearch

		private void OnSearch(object sender, ExecutedRoutedEventArgs e)
		{
			string toSearch = (e.Parameter != null) ? e.Parameter.ToString() : "";
			if (toSearch.Length > 0)
			{
				_model.SearchText = toSearch;
			}
		}

		#endregion

		#region OnRefresh

		private void OnRefresh(object sender, ExecutedRoutedEventArgs e)
		{
			_model.Refresh();
		}

		#endregion

		#region OnClearSearch

		private void OnClearSearch(object sender, ExecutedRoutedEventArgs e)
		{
			// Clears both the text box and the model so the two stay in step.
			txtSearch.Clear();
			_model.ClearSearch();
		}

		#endregion

		#region OnFolderSelected
		private void OnFolderSelected(object sender, RoutedPropertyChangedEventArgs<Object> e)
		{
			// Selections that are not TreeItems, including null when the selection is cleared,
			// leave the model's folder unchanged.
			if (e.NewValue is TreeItem)
			{
				_model.SelectedFolder = (TreeItem)(e.NewValue);
			}
		}
		#endregion

		#region OnDoubleClickDocument

		private void OnDoubleClickDocument(object sender, MouseButtonEventArgs e)
		{
			Object parameter = null;
			IInputElement target = (IInputElement)(sender);
			// Checking CanExecute first makes a double-click with no selected document do nothing.
			if (OpenDialog.ReturnResult.CanExecute(parameter, target))
			{
				OpenDialog.ReturnResult.Execute(null, target);
			}
		}

		#endregion

		#region UserPopup

		private void OnBeforeUserClick(object sender, MouseEventArgs e)
		{
			// this is so the popup doesn't open in
			// the next handler
			e.Handled = true;
		}

		private void OnUserClick(object sender, MouseEventArgs e)
		{
			FrameworkElement fe = sender as FrameworkElement;
			UserPopup.PlacementTarget = fe;
			// If the element's Tag is not a UserBrief, the popup's User is set to null.
			UserPopup.User = fe.Tag as UserBrief;
			UserPopup.IsOpen = true;
		}
		#endregion

		#endregion
	}
}

/*
 * Shows an Editor in a window whose Accept command is enabled unless both title and description
 * are read-only. Accepting hands the editor to the EditorChangesAccepted subscribers and then
 * closes the window.
 */
using Novell.Collaboration;
using System.Windows;
using System.Windows.Input;

namespace Novell.Collaboration.UX
{
	public partial class EditDialog : Window
	{
		public static RoutedCommand Accept = new RoutedCommand();

		public delegate void EditorChangesAcceptedHandler(Editor editor);
		/// <summary>
		/// Stays null until a handler subscribes, and holds every subscribed handler combined.
		/// </summary>
		private EditorChangesAcceptedHandler _accepted = null;
		
		public EditDialog()
		{
			InitializeComponent();
		}

		public Editor Editor
		{
			get { return _editor; }
		}

		public event EditorChangesAcceptedHandler EditorChangesAccepted
		{
			// Handlers are chained into one multicast delegate, and removing a handler that was
			// never added leaves the chain unchanged.
			add { _accepted = (EditorChangesAcceptedHandler)System.Delegate.Combine(_accepted, value); }
			remove { _accepted = (EditorChangesAcceptedHandler)System.Delegate.Remove(_accepted, value); }
		}

		private void CanAccept(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = !_editor.IsTitleReadOnly || !_editor.IsDescriptionReadOnly;
		}

		private void OnAccept(object sender, ExecutedRoutedEventArgs e)
		{
			// With no subscribers, accepting just closes the window.
			if (_accepted != null)
				_accepted(this.Editor);

			this.Close();
		}

		private void OnClose(object sender, ExecutedRoutedEventArgs e)
		{
			this.Close();
		}

		private void OnWindowLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			DragMove();
		}
	}
}

/*
 * Modal dialog that shows a conflicting document and whether merging is possible. The Resolve
 * command stores the chosen ConflictAction and closes the dialog with a true result.
 */
using System.Windows;
using System.Windows.Input;

using NM = Novell.Collaboration.Model;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// Interaction logic for ConflictDialog.xaml
	/// </summary>
	public partial class ConflictDialog : Window
	{
		public static RoutedCommand Resolve = new RoutedCommand();

		protected ConflictAction? _resolution = null;

		protected bool _canMerge;
		protected NM.Document _conflict;

		public ConflictDialog(NM.Events.ConflictDetectedEventArgs e, bool canMerge)
		{
			_canMerge = canMerge;
			_conflict = e.Conflict;

			DataContext = this;

			InitializeComponent();
		}

		public bool CanMerge
		{
			get { return _canMerge; }
		}

		public NM.Document Conflict
		{
			get { return _conflict; }
		}

		public ConflictAction Resolution
		{
			// Reading this before Resolve has run throws InvalidOperationException, because the
			// nullable field has no value.
			get { return _resolution.Value; }
		}

		private void OnResolve( object sender, ExecutedRoutedEventArgs e )
		{
			// The command parameter must be a boxed ConflictAction; any other value fails this
			// cast.
			_resolution = (ConflictAction)e.Parameter;
			DialogResult = true;
		}
	}
}

/*
 * Asks how to handle a file that already exists at a location, showing Filename and Location.
 * Executing Resolve stores the chosen CreateMode and closes the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using Novell.Collaboration.Model;
using System.Windows.Input;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// Interaction logic for DuplicateDialog.xaml
	/// </summary>
	public partial class DuplicateDialog : Window
	{
		/// <summary>
		/// Executing this with a CreateMode as its parameter picks the mode and closes the dialog.
		/// </summary>
		public static RoutedCommand Resolve = new RoutedCommand();

		protected string _filename;
		protected string _location;
		protected CreateMode _mode;

		public DuplicateDialog(string filename, string location)
		{
			_filename = filename;
			_location = location;
			DataContext = this;
			InitializeComponent();
			// If the dialog closes without Resolve, CreateMode still reads Create.
			_mode = CreateMode.Create;
		}

		public string Filename
		{
			get { return _filename; }
		}

		public string Location
		{
			get { return _location; }
		}

		public CreateMode CreateMode
		{
			get { return _mode; }
		}

		#region UI Event Handlers -

		void OnResolve(object sender, ExecutedRoutedEventArgs e)
		{
			// The parameter must be a boxed CreateMode; any other type makes this cast throw.
			_mode = (CreateMode)e.Parameter;
			DialogResult = true;
		}
		
		#endregion
	}
}

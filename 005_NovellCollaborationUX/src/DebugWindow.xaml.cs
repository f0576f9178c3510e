/*
 * Collects log messages in a list; closing hides the window, keeping its messages for reuse.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// Interaction logic for DebugWindow.xaml
	/// </summary>
	public partial class DebugWindow : Window
	{
		public DebugWindow()
		{
			InitializeComponent();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// Cancelling keeps this instance and its log alive.
			e.Cancel = true;
			Hide();
		}

		public void Log(string msg)
		{
			log.Items.Add(msg);
		}
	}
}

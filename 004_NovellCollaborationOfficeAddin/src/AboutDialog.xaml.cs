/*
 * Code-behind for the About window. It binds the window to itself so the XAML can read Version,
 * which is the executing assembly's version, and it closes with a true dialog result.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Novell.Collaboration.OfficeAddin
{
	/// <summary>
	/// Interaction logic for AboutDialog.xaml
	/// </summary>
	public partial class AboutDialog : Window
	{
		public AboutDialog()
		{
			this.DataContext = this;
			InitializeComponent();
		}

		public string Version
		{
			get
			{
				System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
				System.Reflection.AssemblyName an = a.GetName();
				return an.Version.ToString();
			}
		}

		private void OnClose(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}
	}
}

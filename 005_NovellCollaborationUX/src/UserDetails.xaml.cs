using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Novell.Collaboration.UX.Properties;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// Interaction logic for UserDetails.xaml
	/// </summary>
	public partial class UserDetails : UserControl
	{
		/// <summary>
		/// Command for launching any http/file link.
		/// </summary>
		public static RoutedCommand LaunchLink = new RoutedCommand();
		/// <summary>
		/// Command for launching an email.
		/// </summary>
		public static RoutedCommand LaunchEmail = new RoutedCommand();
		/// <summary>
		/// Command for launching a Skype call.
		/// </summary>
		public static RoutedCommand LaunchSkype = new RoutedCommand();

		/// <summary>
		/// Event raised when there is an error loading the users avatar.
		/// </summary>
		public event EventHandler<ExceptionRoutedEventArgs> ImageFailed
		{
			// Forwards straight to the avatar image, so handlers attach to _img itself.
			add { _img.ImageFailed += value; }
			remove { _img.ImageFailed -= value; }
		}

		/// <summary>
		/// Creates an instance of <see cref="UserDetails"/>.
		/// </summary>
		public UserDetails()
		{
			InitializeComponent();
		}

		private void CanLaunchLink(object sender, CanExecuteRoutedEventArgs e)
		{
			var url = e.Parameter as string;

			// Only requires a non-empty string; the scheme is checked when the command runs.
			e.CanExecute = !string.IsNullOrEmpty(url);
		}

		private void OnLaunchLink(object sender, ExecutedRoutedEventArgs e)
		{
			var link = e.Parameter as string;

			// Only absolute http, https and file URIs are launched; anything else shows the error
			// and never reaches the shell.
			if (!IsWebOrFileLink(link))
			{
				MessageBox.Show(Properties.Resources.Err_Invalid_Link);
				return;
			}

			TryLaunchLink(link);
		}

		private static bool IsWebOrFileLink(string link)
		{
			Uri uri;
			if (string.IsNullOrEmpty(link) || !Uri.TryCreate(link, UriKind.Absolute, out uri))
				return false;

			return uri.Scheme == Uri.UriSchemeHttp
				|| uri.Scheme == Uri.UriSchemeHttps
				|| uri.Scheme == Uri.UriSchemeFile;
		}

		private void OnLaunchEmail(object sender, ExecutedRoutedEventArgs e)
		{
			// A null or non-string parameter yields just the bare scheme, "mailto:".
			TryLaunchLink(string.Format("mailto:{0}", e.Parameter as string));
		}

		private void OnLaunchSkype(object sender, ExecutedRoutedEventArgs e)
		{
			TryLaunchLink(string.Format("skype:{0}", e.Parameter as string));
		}

		private void TryLaunchLink(string link)
		{
			try
			{
				// Any launch failure is reported with the invalid-link message and not rethrown.
				Process.Start(link);
			}
			catch (Exception)
			{
				MessageBox.Show(Properties.Resources.Err_Invalid_Link);
			}
		}
	}
}

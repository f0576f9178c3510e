/*
 * Dialog that explains why a server certificate failed validation and lets the user continue or
 * cancel. The window is its own DataContext, so the XAML binds directly to ErrorText and
 * AlwaysTrust. ShowDialog returns true for Continue and false for Cancel.
 */
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// Interaction logic for CertificateError.xaml
	/// </summary>
	public partial class CertificateError : Window
	{
		protected X509Certificate _cert;
		protected X509Chain _chain;
		protected SslPolicyErrors _errs;
		protected bool _alwaysTrust = false;

		public CertificateError(X509Certificate cert, X509Chain chain, SslPolicyErrors errs)
		{
			_cert = cert;
			_chain = chain;
			_errs = errs;
			DataContext = this;

			InitializeComponent();
		}

		public bool AlwaysTrust
		{
			get { return _alwaysTrust; }
			set { _alwaysTrust = value; }
		}

		public List<string> ErrorText
		{
			get
			{
				// The list is rebuilt on every read from the stored flags. Each set flag adds its
				// message, and chain errors add one trimmed line per chain status. For example,
				// NameMismatch plus ChainErrors with two statuses gives three strings, while None
				// gives an empty list.
				List<string> errs = new List<string>();
				if ( ( _errs & System.Net.Security.SslPolicyErrors.RemoteCertificateNotAvailable ) != 0 )
					errs.Add( Properties.Resources.CertificateError_NotAvailable );
				if ( ( _errs & System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch ) != 0 )
					errs.Add( Properties.Resources.CertificateError_NameMismatch );
				if ( ( _errs & System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors ) != 0 )
				{
					foreach ( X509ChainStatus status in _chain.ChainStatus )
						errs.Add( status.StatusInformation.Trim() );
				}
				return errs;
			}
		}

		private void OnContinue( object sender, RoutedEventArgs e )
		{
			DialogResult = true;
		}

		private void OnCancel( object sender, RoutedEventArgs e )
		{
			DialogResult = false;
		}

		private void OnViewCertificate( object sender, RoutedEventArgs e )
		{
			// DisplayCertificate takes an X509Certificate2, so the stored certificate is wrapped
			// first.
			X509Certificate2 cert = new X509Certificate2( _cert );
			X509Certificate2UI.DisplayCertificate( cert );
		}
	}
}

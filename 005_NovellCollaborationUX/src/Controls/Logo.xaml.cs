/*
 * Exposes two strings and a horizontal alignment as dependency properties with fixed defaults, so
 * the logo markup can bind to them and users can set or style them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Novell.Collaboration.UX.Controls
{
	/// <summary>
	/// Interaction logic for Logo.xaml
	/// </summary>
	public partial class Logo : UserControl
	{
		public static DependencyProperty CompanyProperty = DependencyProperty.Register("Company", typeof(string), typeof(Logo), new PropertyMetadata("Novell"));
		public string Company
		{
			get { return (string)GetValue(CompanyProperty); }
			set { SetValue(CompanyProperty, value); }
		}

		public static DependencyProperty ProductProperty = DependencyProperty.Register("Product", typeof(string), typeof(Logo), new PropertyMetadata("Vibe"));
		public string Product
		{
			get { return (string)GetValue(ProductProperty); }
			set { SetValue(ProductProperty, value); }
		}

		/// <summary>
		/// Defaults to Stretch until a user sets another alignment.
		/// </summary>
		public static DependencyProperty LogoAlignmentProperty =
			DependencyProperty.Register("LogoAlignment", typeof(HorizontalAlignment), typeof(Logo), new PropertyMetadata(HorizontalAlignment.Stretch));

		public Logo()
		{
			InitializeComponent();
			// Only the inner LogoPanel takes the control as DataContext. The control's own
			// inherited DataContext is left alone, so bindings a parent places on Company or
			// Product still resolve against the parent's data.
			LogoPanel.DataContext = this;
		}

		public HorizontalAlignment LogoAlignment
		{
			get { return (HorizontalAlignment)GetValue(LogoAlignmentProperty); }
			set { SetValue(LogoAlignmentProperty, value); }
		}
	}
}

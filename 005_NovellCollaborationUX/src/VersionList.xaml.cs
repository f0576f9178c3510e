using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Novell.Collaboration.UX
{
	/// <summary>
	/// The versions of the task pane's document, shown in its version popup; each row's menu runs
	/// the InfoPane version commands with that version.
	/// </summary>
	public partial class VersionList : UserControl
	{
		public static DependencyProperty VersionsProperty = DependencyProperty.Register("Versions", typeof(IEnumerable), typeof(VersionList),
			new PropertyMetadata(null));

		public VersionList()
		{
			InitializeComponent();
		}

		public IEnumerable Versions
		{
			get { return (IEnumerable)GetValue(VersionsProperty); }
			set { SetValue(VersionsProperty, value); }
		}
	}
}

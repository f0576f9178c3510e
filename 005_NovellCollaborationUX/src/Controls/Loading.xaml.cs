/*
 * Code-behind for a loading user control, whose constructor only builds the content defined in its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Runtime.CompilerServices;

namespace Novell.Collaboration.UX.Controls
{
	public partial class Loading : UserControl
	{
        public Loading()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}

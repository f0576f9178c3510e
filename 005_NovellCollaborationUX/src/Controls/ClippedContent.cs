/*
 * Content control that shows only a left-hand fraction of its width, given by Ratio between 0 and
 * 1. Changes to Ratio and changes to size both rebuild a clip rectangle from the current render
 * size. A Ratio of 0 hides the content and a Ratio of 1 shows all of it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Novell.Collaboration.UX.Controls
{
	/// <summary>
	/// Content control which can be partially visible (clipped)
	/// </summary>
	public class ClippedContent : ContentControl
	{
		public static DependencyProperty RatioProperty;

		static ClippedContent()
		{
			RatioProperty = DependencyProperty.Register(
				"Ratio",
				typeof( double ), typeof( ClippedContent ),
				new PropertyMetadata( (double)1, new PropertyChangedCallback( OnRatioChanged ), new CoerceValueCallback( CoerceRatio ) )
			);

			// The control looks up its default style by its own type.
			DefaultStyleKeyProperty.OverrideMetadata( typeof( ClippedContent ), new FrameworkPropertyMetadata( typeof( ClippedContent ) ) );
		}

		public ClippedContent()
		{
			// The clip width comes from RenderSize, so any resize has to rebuild it.
			this.SizeChanged += ( object sender, SizeChangedEventArgs e ) =>
				{
					ClipContent();
				};
		}

		/// <summary>
		/// Clamps the value to the range 0 to 1, so -0.5 becomes 0 and 3 becomes 1; a value that is
		/// not a double coerces to 1.
		/// </summary>
		public static object CoerceRatio( DependencyObject obj, object value )
		{
			double ratio = 1;
			if ( value is double )
			{
				ratio = (double)value;
				if ( ratio < 0 )
					ratio = 0;
				else if ( ratio > 1 )
					ratio = 1;
			}

			return ratio;
		}

		public static void OnRatioChanged( DependencyObject obj, DependencyPropertyChangedEventArgs e )
		{
			( (ClippedContent)obj ).OnRatioChanged( (double)e.NewValue );
		}

		public void OnRatioChanged( double value )
		{
			ClipContent();
		}

		public double Ratio
		{
			get { return (double)GetValue( RatioProperty ); }
			set { SetValue( RatioProperty, value ); }
		}

		private void ClipContent()
		{
			if ( this.Ratio == 0 )
			{
				// Hidden keeps the control's layout space while drawing nothing.
				this.Visibility = System.Windows.Visibility.Hidden;
				this.Clip = null;
			}
			else if ( this.Ratio == 1 )
			{
				this.Visibility = System.Windows.Visibility.Visible;
				this.Clip = null;
			}
			else
			{
				this.Visibility = System.Windows.Visibility.Visible;
				// For example, a Ratio of 0.25 on a control 200 wide clips to a rectangle 50 wide
				// from the left edge, at full height.
				double width = this.RenderSize.Width * this.Ratio;
				this.Clip = new RectangleGeometry() { Rect = new Rect( 0, 0, width, this.RenderSize.Height ) };
			}
		}
	}
}

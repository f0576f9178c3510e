/*
 * Button-based item of a Rating control that carries a fill value clamped to the range 0 to 1 and
 * reports its one-based position in that control. The static constructor registers Value with a
 * coercion callback and points the default style lookup at this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Novell.Collaboration.UX.Controls
{
	public class RatingItem : ButtonBase
	{
		#region Static fields -----------------------------------

		public static DependencyProperty ValueProperty;

		#endregion // Static fields 

		#region Static methods ----------------------------------

		static RatingItem()
		{
			ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(RatingItem), new PropertyMetadata(0d, null, new CoerceValueCallback(CoerceValue)));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(RatingItem), new FrameworkPropertyMetadata(typeof(RatingItem)));
		}
		#endregion // Static methods 

		#region Constructors ------------------------------------

		public RatingItem()
		{
		}

		#endregion // Constructors 

		#region Public properties -------------------------------

		public Rating RatingControl { get; set; }

		/// <summary>
		/// One-based position of this item among RatingControl.Items, so the first item gives 1.
		/// With no RatingControl the result is also 1.
		/// </summary>
		public int BaseValue
		{
			get
			{
				int index = 0;
				if (RatingControl != null)
				{
					index = RatingControl.Items.IndexOf(this);
				}
				return index + 1;
			}
		}

		/// <summary>
		/// Callback for value conversion.
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static object CoerceValue(DependencyObject obj, object value)
		{
			// Anything that is not a double coerces to 0. Doubles are clamped, so 1.7 becomes 1,
			// -0.2 becomes 0 and 0.4 stays as it is.
			double result = 0;
			if (value is double)
			{
				result = (double)value;
				if (result < 0)
				{
					result = 0;
				}
				else if (result > 1)
				{
					result = 1;
				}
			}
			return result;
		}

		public double Value
		{
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		#endregion // Public properties 
	}
}

/*
 * Draws a horizontal row of RatingItem stars and rebuilds the whole row whenever Value or Maximum
 * changes. Each star is handed Value minus its index, so fills step down along the row. Clicks
 * write the clicked star's BaseValue to SelectedValue, which binds two-way by default, so the
 * choice flows back to the bound source. Value, the displayed fill, is kept separate from
 * SelectedValue, the user's choice.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Novell.Collaboration.UX.Controls
{
	/// <summary>
	/// A row of Maximum stars (RatingItem) filled up to Value. Clicking a star sets SelectedValue to
	/// that star's position, unless the control is read-only.
	/// </summary>
	public class Rating : ItemsControl
	{
		#region Static fields -----------------------------------

		public static DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(Rating),
			new PropertyMetadata(0d, new PropertyChangedCallback(OnStarsChanged)));

		public static DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(int), typeof(Rating),
			new PropertyMetadata(5, new PropertyChangedCallback(OnStarsChanged)));

		/// <summary>
		/// Binds two-way by default, so a click updates the bound source without Mode=TwoWay in the
		/// binding.
		/// </summary>
		public static DependencyProperty SelectedValueProperty = DependencyProperty.Register("SelectedValue", typeof(int), typeof(Rating),
			new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(Rating),
			new PropertyMetadata(false));

		#endregion // Static fields 

		#region Constructors ------------------------------------

		public Rating()
		{
			FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
			panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
			ItemsPanel = new ItemsPanelTemplate(panel);
			// Runs once with the defaults (Value 0, Maximum 5), so five empty stars show before
			// any binding applies.
			BuildStars();
		}

		#endregion // Constructors 

		#region Public properties -------------------------------

		public double Value
		{
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public int Maximum
		{
			get { return (int)GetValue(MaximumProperty); }
			set { SetValue(MaximumProperty, value); }
		}

		public int SelectedValue
		{
			get { return (int)GetValue(SelectedValueProperty); }
			set { SetValue(SelectedValueProperty, value); }
		}

		public bool IsReadOnly
		{
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}

		#endregion // Public properties 

		#region Protected methods -------------------------------

		/// <summary>
		/// Value and Maximum share this callback, so a change to either rebuilds every star.
		/// </summary>
		private static void OnStarsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			((Rating)obj).BuildStars();
		}

		/// <summary>
		/// Star i (0-based) is filled by Value - i, which RatingItem clamps into [0, 1].
		/// </summary>
		protected void BuildStars()
		{
			// Old stars are discarded rather than updated, so the row always has exactly Maximum
			// items.
			Items.Clear();
			for (int i = 0; i < Maximum; i++)
			{
				// With Value 3.5 and Maximum 5, the stars receive 3.5, 2.5, 1.5, 0.5 and -0.5,
				// which gives fills of 1, 1, 1, 0.5 and 0.
				RatingItem item = new RatingItem() { RatingControl = this, Value = Value - i };
				item.Click += OnStarClick;
				Items.Add(item);
			}
		}

		private void OnStarClick(object sender, RoutedEventArgs e)
		{
			// When read-only, clicks still fire but SelectedValue stays as it was.
			if (!IsReadOnly)
				SelectedValue = ((RatingItem)sender).BaseValue;
		}

		#endregion // Protected methods 
	}
}

/*
 * Shows a placeholder cue over a control through an attached Cue property, drawn as an adorner in
 * the control's adorner layer. Setting Cue hides any cue already shown and picks a visibility rule
 * by control type. It attaches change listeners once per control, then updates at once or when the
 * control loads. UpdateCue applies the rule and adds or removes the EditCue adorner that hosts the
 * cue content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.ComponentModel;

namespace Novell.Collaboration.UX
{
	public class EditCue : Adorner
	{
		/// <summary>
		/// A UIElement value is shown as it is, any other object as grey text from ToString, and
		/// null hides the cue.
		/// </summary>
		public static DependencyProperty CueProperty =
			DependencyProperty.RegisterAttached("Cue", typeof(object), typeof(EditCue), new PropertyMetadata(null, new PropertyChangedCallback(OnCueChanged)));
		// Set once a control's handlers are added; they read the current Cue, so later sets reuse them.
		private static DependencyProperty HookedProperty =
			DependencyProperty.RegisterAttached("Hooked", typeof(bool), typeof(EditCue), new PropertyMetadata(false));
		private ContentPresenter _content;

		public static object GetCue(Control control)
		{
			return control.GetValue(CueProperty);
		}

		public static void SetCue(Control control, object value)
		{
			control.SetValue(CueProperty, value);
		}

		/// <summary>
		/// Decides, for the current state of a control, whether its cue should be visible.
		/// </summary>
		private delegate bool ShouldShowCueDelegate(Control control);

		private static UIElement GetWrappedCue(Control control)
		{
			UIElement cue = null;
			object tmpCue = GetCue(control);

			if (tmpCue is UIElement)
			{
				cue = tmpCue as UIElement;
			}
			else
			{
				// For a string such as "Search", this builds light grey text indented 3 pixels and
				// centred vertically.
				cue = new TextBlock()
				{
					Text = tmpCue.ToString(),
					Foreground = new SolidColorBrush(Color.FromRgb(0xCC, 0xCC, 0xCC)),
					Margin = new Thickness(3, 0, 0, 0),
					VerticalAlignment = VerticalAlignment.Center
				};
			}
			return cue;
		}

		private static void OnCueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			Control control = obj as Control;

			// Force everything to hide for the time being.
			HideCue(control);

			if (e.NewValue != null)
			{
				DependencyPropertyDescriptor r = null;
				ShouldShowCueDelegate ShouldShowCue = null;
				// The flag is never reset, so after Cue goes to null and back, the first handlers,
				// which reread Cue, serve again and none are doubled.
				bool hook = !(bool)control.GetValue(HookedProperty);
				control.SetValue(HookedProperty, true);

				if (control is TextBox)
				{
					// A TextBox cue is re-evaluated whenever its Text or keyboard focus changes.
					ShouldShowCue = delegate { return ShouldShowTextBoxCue(control); };

					r = DependencyPropertyDescriptor.FromProperty(TextBox.TextProperty, typeof(TextBox));
					if (r != null && hook)
					{
						// Handlers are added on the first set of Cue only and never removed.
						r.AddValueChanged(control, delegate
						{
							UpdateCue(control, ShouldShowCue);
						});
					}

					r = DependencyPropertyDescriptor.FromProperty(TextBox.IsKeyboardFocusedProperty, typeof(FrameworkElement));
					if (r != null && hook)
					{
						r.AddValueChanged(control, delegate
						{
							UpdateCue(control, ShouldShowCue);
						});
					}
				}
				else if (control is ComboBox)
				{
					// ComboBox must be tested before ItemsControl, which it derives from;
					// otherwise it would get the items-only rule.
					ShouldShowCue = delegate { return ShouldShowComboBoxCue(control); };

					r = DependencyPropertyDescriptor.FromProperty(ComboBox.TextProperty, typeof(ComboBox));
					if (r != null && hook)
					{
						r.AddValueChanged(control, delegate
						{
							UpdateCue(control, ShouldShowCue);
						});
					}

					r = DependencyPropertyDescriptor.FromProperty(UIElement.IsKeyboardFocusedProperty, typeof(FrameworkElement));
					if (r != null && hook)
					{
						r.AddValueChanged(control, delegate
						{
							UpdateCue(control, ShouldShowCue);
						});
					}
				}
				else if (control is ItemsControl)
				{
					// Only HasItems is watched, so a list shows its cue while empty and hides it
					// once an item arrives.
					ShouldShowCue = delegate
					{
						return ShouldShowItemsControlCue(control);
					};

					r = DependencyPropertyDescriptor.FromProperty(ItemsControl.HasItemsProperty, typeof(ItemsControl));
					if (r != null && hook)
					{
						r.AddValueChanged(control, delegate
						{
							UpdateCue(control, ShouldShowCue);
						});
					}
				}
				else
				{
					// Other controls always show the cue. No listeners are added, so it changes
					// only when Cue is set again.
					ShouldShowCue = (ctrl => { return (true); });
				}

				// The adorner layer is found through the visual tree, which a control that has not
				// loaded lacks. The Loaded handler stays attached and recomputes the cue on every
				// load.
				if (!control.IsLoaded)
				{
					// If the control isn't loaded then we can't do anything with the cue until it is -

					if (hook)
						control.Loaded += delegate { UpdateCue(control, ShouldShowCue); };
				}
				else
				{
					UpdateCue(control, ShouldShowCue);
				}
			}
		}

		private static bool ShouldShowTextBoxCue(Control control)
		{
			TextBox textBox = control as TextBox;
			// The cue disappears as soon as the box takes focus, even while it is still empty.
			return !textBox.IsKeyboardFocused && textBox.Text.Length == 0;
		}

		private static bool ShouldShowComboBoxCue(Control control)
		{
			ComboBox comboBox = control as ComboBox;
			return !comboBox.IsKeyboardFocused && comboBox.Text.Length == 0;
		}

		private static bool ShouldShowItemsControlCue(Control control)
		{
			ItemsControl itemsControl = control as ItemsControl;
			return !itemsControl.HasItems;
		}

		private static void UpdateCue(Control control, ShouldShowCueDelegate ShouldShowCue)
		{
			// Handlers outlive a Cue set back to null; with no cue there is nothing to show.
			if (GetCue(control) != null && ShouldShowCue(control))
			{
				ShowCue(control);
			}
			else
			{
				HideCue(control);
			}
		}

		private static void ShowCue(Control control)
		{
			// Without an adorner layer above the control, the cue is silently not shown.
			AdornerLayer layer = AdornerLayer.GetAdornerLayer(control);
			if (layer != null)
			{
				// A cue already shown is replaced, so repeated shows never stack copies.
				HideCue(control);
				layer.Add(new EditCue(control, GetWrappedCue(control)));
			}
		}

		private static void HideCue(Control control)
		{
			AdornerLayer layer = AdornerLayer.GetAdornerLayer(control);
			if (layer != null)
			{
				// Only EditCue adorners are removed; other adorners on the control stay in place.
				Adorner[] adorners = layer.GetAdorners(control);
				if (adorners != null)
				{
					for (int i = adorners.Length - 1; i >= 0; i--)
					{
						if (adorners[i] is EditCue)
						{
							layer.Remove(adorners[i]);
						}
					}
				}
			}
		}

		public EditCue(Control control, UIElement content) : base(control)
		{
			_content = new ContentPresenter();
			_content.Content = content;
			// The cue is offset by the control's left and top padding so it lines up where typed
			// text begins. Padding is read only here, when the adorner is built.
			_content.Margin = new Thickness(Control.Padding.Left, Control.Padding.Top, 0, 0);
		}

		private Control Control
		{
			get { return AdornedElement as Control; }
		}

		protected override Size MeasureOverride(Size constraint)
		{
			// The constraint is ignored: the adorner always takes the control's rendered size, so
			// the cue covers exactly the control.
			_content.Measure(Control.RenderSize);
			return Control.RenderSize;
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			_content.Arrange(new Rect(finalSize));
			return finalSize;
		}

		protected override Visual GetVisualChild(int index)
		{
			// The index is ignored because VisualChildrenCount reports the ContentPresenter as the
			// only child.
			return _content;
		}

		protected override int VisualChildrenCount
		{
			get
			{
				return 1;
			}
		}
	}
}

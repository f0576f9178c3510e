/*
 * Turns a binding value into a Visibility for one-way bindings: a bool is taken as is, and any
 * other value counts as true when it is non-null. Invert flips that result, then true maps to
 * _show and false to _hide.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Novell.Collaboration.UX.Converters
{
  public class BoolToVisibility : IValueConverter
  {
    public bool Collapse 
    {
      get { return _hide == Visibility.Collapsed;}
      // False picks Hidden, which keeps the element's layout space; true picks Collapsed, which is
      // also the default.
      set { _hide = value ? Visibility.Collapsed : Visibility.Hidden ;}
    }

    public bool Invert
    {
      get { return _invert;}
      set { _invert = value; }
    }

    public object Convert(object value, Type targetType,
                          object parameter, CultureInfo culture)
    {
      var converted = value;
      bool show = false;

      if (value is bool)
      {
        show = (bool)value;
      }
      else
      {
        show = !(value == null);
      }

      if (_invert)
        show = !show;

      converted = show ? _show : _hide;

      return converted;
    }

    public object ConvertBack(object value, Type targetType, 
                              object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Never assigned here, so it stays at Visibility.Visible, the enum's default value.
    /// </summary>
    protected Visibility _show;
    protected Visibility _hide = Visibility.Collapsed;
    protected bool _invert;
  }
}

/*
 * A WPF value converter that turns a string into a Visibility. Text with at least one character
 * yields one value, and null, empty or non-string input yields the value held in Empty. Setting
 * Empty also picks the opposite value used for text, and Trim makes whitespace-only text count as
 * empty.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Novell.Collaboration.UX.Converters
{
  public class TextLengthToVisibility : IValueConverter {
    public TextLengthToVisibility()
    {
      Empty = Visibility.Hidden;  //Default to hidden, not collapsed because it doesn't work in a binding
      Trim = false;
    }

    public Visibility Empty 
    {
      get
      {
        return _empty;
      }

      // Visible for empty input makes text Collapsed; Hidden, Collapsed or any other value makes
      // text Visible.
      set
      {
	_empty = value;

	switch(_empty)
        {
	  case Visibility.Hidden:
	  case Visibility.Collapsed:
	  default:
            _full = Visibility.Visible;
            break;
	  case Visibility.Visible:
            _full = Visibility.Collapsed;
            break;
        }
      }
    }
    
    public bool Trim
    {
      get;set;
    }
    
    public object Convert(object value, Type targetType,
      object parameter, CultureInfo culture) {

      object result = null;
      string stringValue = value as string;
      
      if(Trim && stringValue != null)
      {
        stringValue = stringValue.Trim();
      }
      
      // Example: with Trim true, "  " trims to "" and gives _empty, and a non-string value such as
      // 5 becomes null through the as cast and also gives _empty.
      result = (stringValue != null && stringValue.Length > 0) ? _full : _empty;

      return result;
    }

    public object ConvertBack(object value, Type targetType,
      object parameter, CultureInfo culture) {
        throw new NotImplementedException();
    }
    
    /// <summary>
    /// Both fields are assigned only by the Empty setter, which the constructor calls, so _full is
    /// always paired with _empty.
    /// </summary>
    protected Visibility _empty;
    protected Visibility _full;
  }
}

/*
 * Combines several bound values into one boolean, by AND when Conjunction is true (the default) or
 * by OR otherwise. The result is returned as Visibility for Visibility targets and as a boxed bool
 * for any other target. Each value is first reduced to a bool and may be inverted by its position,
 * and Invert flips the combined result.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Novell.Collaboration.UX.Converters
{
	public class MultiToBoolOrVisibility : IMultiValueConverter
	{
		#region Protected Fields ------------------------------------

		protected bool _conjunction = true;
		protected bool _invert = false;
		protected bool[] _iteminversion = null;

		#endregion // Protected Fields 

		public bool Conjunction { get { return _conjunction; } set { _conjunction = value; } }
		public bool Invert { get { return _invert; } set { _invert = value; } }
		public string ItemInversion
		{
			get
			{
				if (_iteminversion == null)
					return null;
				return string.Join(",", _iteminversion);
			}
			set
			{
				_iteminversion = ParseBoolArray(value);
			}
		}

		/// <summary>
		/// Splits a comma list into per-position flags, and any entry that is not a bool string
		/// becomes false. For example, "true,x,False" gives true, false, false.
		/// </summary>
		private bool[] ParseBoolArray(string value)
		{
			bool[] iteminv = null;
			if (value != null)
			{
				string[] items = value.Split(new char[] { ',' });
				if (items.Length > 0)
				{
					iteminv = new bool[items.Length];
					for (int i = 0; i < items.Length; ++i)
					{
						if (!Boolean.TryParse(items[i], out iteminv[i]))
							iteminv[i] = false;
					}
				}
			}
			return iteminv;
		}

		#region IMultiValueConverter Members

		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			
			object ret = false;
			bool? combined = null;
			bool v;
			bool[] iteminv = _iteminversion;

			// A string ConverterParameter replaces ItemInversion for this call only.
			if( parameter != null && parameter is string )
			{
				iteminv = ParseBoolArray((string)parameter);
			}

			for (int i = 0; i < values.Length; ++i)
			{
				object o = values[i];
				// A bool is used as it is, a number counts when it is greater than zero, and a
				// string counts when it has non-whitespace text. Positions beyond the inversion
				// list are not inverted.
				if (o is bool)
					v = (bool)o;
				else if (o is int || o is long || o is double)
					v = System.Convert.ToDouble(o) > 0;
				else if (o is string )
					v = ((string)o).Trim().Length > 0;
				else if (o is Nullable)
					v = (o != null);
				else
					v = false;

				// check if the current value should be inverted
				if (iteminv != null && i < iteminv.Length && iteminv[i])
					v = !v;

				if (combined != null)
				{
					if (_conjunction)
						combined = combined.Value && v;
					else
						combined = combined.Value || v;
				}
				else
					combined = v;
			}

			// No values at all gives false before Invert is applied, so an empty list with Invert
			// set returns true.
			if (combined == null)
				combined = false;

			if (_invert)
				combined = !combined;

			// Example with AND and ItemInversion "false,true": the values true, "" and 3 become
			// true, true and true, giving Visible.
			if (targetType == typeof(Visibility))
				ret = (combined.Value) ? Visibility.Visible : Visibility.Collapsed;
			else
				ret = combined;

			return ret;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
		#endregion // IMultiValueConverter Members 
	}
}

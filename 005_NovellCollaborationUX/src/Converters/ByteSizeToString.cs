namespace Novell.Collaboration.UX.Converters
{
    using System;
    using System.Windows.Data;

    /// <summary>
    /// Formats a byte count with the largest unit that keeps it at 1 or more: 512 gives "512 bytes",
    /// 1536 gives "1.5 KB". Values that are not numbers pass through unchanged.
    /// </summary>
    public class ByteSizeToString : IValueConverter
    {
        private static readonly string[] Units = new string[] { "KB", "MB", "GB", "TB" };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is long || value is int || value is double))
            {
                return value;
            }
            double size = System.Convert.ToDouble(value);
            if (Math.Abs(size) < 1024.0)
            {
                return string.Format(culture, "{0} bytes", size);
            }
            int unit = -1;
            while (Math.Abs(size) >= 1024.0 && unit < Units.Length - 1)
            {
                size /= 1024.0;
                unit++;
            }
            return string.Format(culture, "{0:0.#} {1}", size, Units[unit]);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

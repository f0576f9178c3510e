namespace Novell.Collaboration.UX.Converters
{
    using Novell.Collaboration.UX.Properties;
    using System;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Formats a DateTime by age: time for today, a label for yesterday, weekday for under a
    /// week, month and day for this year, otherwise a resource-defined format.
    /// </summary>
    public class SmartDate : IValueConverter
    {
        /// <summary>
        /// Values that are not a DateTime pass through unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = value;
            if (value is DateTime)
            {
                DateTime time = (DateTime) value;
                DateTime now = DateTime.Now;
                TimeSpan span = now.Subtract(time);
                if (time.Date.Equals(now.Date))
                {
                    return time.ToString("t", culture);
                }
                // The calendar day before today, whatever the hour, e.g. 08:00 yesterday seen at
                // 23:00 today.
                if (time.Date.Equals(now.Date.AddDays(-1)))
                {
                    return Resources.SmartDate_Yesterday;
                }
                // A future date on another day falls through to its month and day.
                if (span.TotalDays > 0.0 && span.TotalDays < 7.0)
                {
                    return time.ToString("dddd", culture);
                }
                if (time.Year == now.Year)
                {
                    return time.ToString("M", culture);
                }
                return time.ToString(Resources.SmartDate_ShortMonth_DateFormat, culture);
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

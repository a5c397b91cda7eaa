using System;
using System.Globalization;
using Xamarin.Forms;

namespace TelriNor.Converters
{
    /// <summary>
    /// Colour of a tracking time: a time already passed is green, one still ahead is gray; a value
    /// that is not a DateTime gives the default colour.
    /// </summary>
    public class DatetimeToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime time)
                return time < DateTime.Now ? Color.Green : Color.Gray;
            return Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

using System;
using System.Globalization;
using Xamarin.Forms;

namespace TelriNor.Converters
{
    /// <summary>
    /// Gives an entry's border colour from its focus: the parameter "0" picks the palette of the
    /// dark gradient pages, "1" the palette of the light pages.
    /// </summary>
    public class BooleanToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool focused = value is bool b && b;
            if (parameter?.ToString() == "1")
                return focused ? Color.FromHex("#1B4AAB") : Color.FromHex("#D9D9D9");
            return focused ? Color.White : Color.FromRgba(255, 255, 255, 0.5);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

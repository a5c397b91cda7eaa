using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace TelriNor.Converters
{
    /// <summary>
    /// Whether to show the e-mail error: true when the Entry passed as parameter holds text that
    /// is not a valid e-mail address. The bound value (the focus) only triggers the check.
    /// </summary>
    public class StringToBooleanConverter : IValueConverter
    {
        static readonly Regex email = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public static bool IsInvalidEmail(object entry)
        {
            string text = (entry as Entry)?.Text;
            return !string.IsNullOrEmpty(text) && !email.IsMatch(text);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return IsInvalidEmail(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

using System;
using System.Globalization;
using Xamarin.Forms;

namespace TelriNor.Converters
{
    /// <summary>
    /// Border colour of the e-mail entry: red while the Entry passed as parameter holds an invalid
    /// e-mail, else the focus colour of the palette that PageVariantParameter picks.
    /// </summary>
    public class ErrorValidationColorConverter : IValueConverter
    {
        public string PageVariantParameter { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (StringToBooleanConverter.IsInvalidEmail(parameter))
                return Color.Red;
            return new BooleanToColorConverter().Convert(value, targetType, PageVariantParameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

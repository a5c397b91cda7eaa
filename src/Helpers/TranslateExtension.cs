using System;
using System.Globalization;
using TelriNor.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Helpers
{
    /// <summary>
    /// XAML markup extension that gives the AppResources string of a key in the current culture,
    /// e.g. {i18n:Translate ClientIDPage_lblTitle}; a missing key gives the key itself.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return AppResources.ResourceManager.GetString(Text, AppResources.Culture ?? CultureInfo.CurrentUICulture) ?? Text;
        }
    }
}

// Stand-in for Syncfusion's OnPlatformOrientation* and OnIdiom markup extensions (Syncfusion.Core.XForms):
// each picks the value for the current platform, idiom (Device.Idiom) and orientation (always Portrait here)
// and converts it to the type of the target property.
using System;
using System.Globalization;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Core
{
    public abstract class OnPlatformOrientationValue : IMarkupExtension
    {
        public string Default { get; set; }
        public string PhonePortrait { get; set; }
        public string PhoneLandscape { get; set; }
        public string TabletPortrait { get; set; }
        public string TabletLandscape { get; set; }
        public string Desktop { get; set; }
        public string iOSPhoneLandscape { get; set; }
        public string iOSTabletLandscape { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            var idiom = Device.Idiom.ToString();
            foreach (var name in new[] { Device.RuntimePlatform + idiom + "Portrait", idiom + "Portrait", idiom })
            {
                if (GetType().GetProperty(name)?.GetValue(this) is string value)
                    return TargetValue.Convert(value, serviceProvider);
            }
            return TargetValue.Convert(Default, serviceProvider);
        }
    }

    public class OnPlatformOrientationStringValue : OnPlatformOrientationValue
    {
    }

    public class OnPlatformOrientationThickness : OnPlatformOrientationValue
    {
    }

    public class OnIdiom : IMarkupExtension
    {
        public string Default { get; set; }
        public string Phone { get; set; }
        public string Tablet { get; set; }
        public string Desktop { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            var value = Device.Idiom == TargetIdiom.Phone ? Phone : Device.Idiom == TargetIdiom.Tablet ? Tablet : Device.Idiom == TargetIdiom.Desktop ? Desktop : null;
            return TargetValue.Convert(value ?? Default, serviceProvider);
        }
    }

    static class TargetValue
    {
        // Converts the text to the target property's type with that type's TypeConverter; the text stays as it is
        // when there is no target (null provider) or its type is unknown.
        public static object Convert(string value, IServiceProvider serviceProvider)
        {
            var target = (serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget)?.TargetProperty;
            var type = (target as BindableProperty)?.ReturnType ?? (target as PropertyInfo)?.PropertyType;
            if (value == null || type == null || type == typeof(string) || type == typeof(object))
                return value;
            var converter = type.GetCustomAttribute<Xamarin.Forms.TypeConverterAttribute>();
            if (converter != null)
                return ((Xamarin.Forms.TypeConverter)Activator.CreateInstance(Type.GetType(converter.ConverterTypeName))).ConvertFromInvariantString(value);
            if (typeof(IConvertible).IsAssignableFrom(type))
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            return value;
        }
    }
}

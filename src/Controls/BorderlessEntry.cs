/*
 * An Entry subclass that adds three bindable styling values, border colour, border thickness and
 * placeholder font size. It has no logic of its own.
 */
using Xamarin.Forms;

namespace TelriNor.Controls
{
    /// <summary>
    /// Entry drawn without the platform's underline; the border values are kept for the renderer.
    /// </summary>
    public class BorderlessEntry : Entry
    {
        /// <summary>
        /// Defaults to Color.Default, so a page that sets no colour leaves the choice to whatever
        /// reads this value.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(BorderlessEntry), Color.Default);

        /// <summary>
        /// Zero thickness is the default.
        /// </summary>
        public static readonly BindableProperty BorderThicknessProperty =
            BindableProperty.Create(nameof(BorderThickness), typeof(int), typeof(BorderlessEntry), 0);

        /// <summary>
        /// Defaults to -1 rather than a real size, so an unset value can be told apart from one the
        /// page chose.
        /// </summary>
        public static readonly BindableProperty PlaceholderFontSizeProperty =
            BindableProperty.Create(nameof(PlaceholderFontSize), typeof(double), typeof(BorderlessEntry), -1d);

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public int BorderThickness { get => (int)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
        public double PlaceholderFontSize { get => (double)GetValue(PlaceholderFontSizeProperty); set => SetValue(PlaceholderFontSizeProperty, value); }
    }
}

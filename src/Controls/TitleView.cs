/*
 * Builds a one-row, three-column grid as the title bar. The middle label is bound to the control's
 * own Title, FontFamily and FontSize. The leading and trailing views are swapped into columns 0
 * and 2 whenever their bindable properties change. The outer columns are Auto-sized, so they take
 * only their content's width, and the star column between them gives the title all remaining
 * space.
 */
using Xamarin.Forms;

namespace TelriNor.Controls
{
    /// <summary>
    /// A title bar: the leading view, the title and the trailing view in one row.
    /// </summary>
    public class TitleView : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(TitleView));
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(TitleView));
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(TitleView), -1d);
        /// <summary>
        /// The propertyChanged callback receives both the old and the new value, so Place can
        /// remove the old view before inserting the new one into column 0.
        /// </summary>
        public static readonly BindableProperty LeadingViewProperty = BindableProperty.Create(nameof(LeadingView), typeof(View), typeof(TitleView), propertyChanged: (b, o, n) => ((TitleView)b).Place((View)o, (View)n, 0));
        /// <summary>
        /// Works the same way as LeadingView, but into column 2.
        /// </summary>
        public static readonly BindableProperty TrailingViewProperty = BindableProperty.Create(nameof(TrailingView), typeof(View), typeof(TitleView), propertyChanged: (b, o, n) => ((TitleView)b).Place((View)o, (View)n, 2));

        readonly Grid grid = new Grid();

        public TitleView()
        {
            // The column order fixes the indexes: 0 is leading, 1 is title, 2 is trailing.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            var title = new Label { VerticalOptions = LayoutOptions.Center };
            Grid.SetColumn(title, 1);
            // Using source: this binds to the control itself rather than to its BindingContext, so
            // a Title set on the TitleView reaches the label even when the BindingContext is a
            // view model.
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            title.SetBinding(Label.FontFamilyProperty, new Binding(nameof(FontFamily), source: this));
            title.SetBinding(Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));
            grid.Children.Add(title);
            Content = grid;
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public View LeadingView { get => (View)GetValue(LeadingViewProperty); set => SetValue(LeadingViewProperty, value); }
        public View TrailingView { get => (View)GetValue(TrailingViewProperty); set => SetValue(TrailingViewProperty, value); }

        /// <summary>
        /// Places a view in a column by removing the old one first, so a replaced view does not
        /// stay under the new one in the same column. Setting null just empties the column.
        /// </summary>
        void Place(View oldView, View newView, int column)
        {
            if (oldView != null) grid.Children.Remove(oldView);
            if (newView == null) return;
            Grid.SetColumn(newView, column);
            grid.Children.Add(newView);
        }
    }
}

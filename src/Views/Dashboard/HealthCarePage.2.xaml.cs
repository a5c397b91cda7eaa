using Syncfusion.SfChart.XForms;
using Syncfusion.XForms.Cards;
using Syncfusion.XForms.Graphics;
using Xamarin.Forms;

namespace TelriNor.Views.Dashboard
{
    public partial class HealthCarePage : ContentPage
    {
        public HealthCarePage()
        {
            InitializeComponent();
        }

        private static object LoadChartCardTemplate()
        {
            var card = new SfCardView
            {
                CornerRadius = new Thickness(8)
            };

            var grid = new Grid();

            // Offsets 0 and 1 run the gradient across the card's full width, with both colours
            // taken from each item.
            var startStop = new SfGradientStop { Offset = 0 };
            startStop.SetBinding(SfGradientStop.ColorProperty, "BackgroundGradientStart");
            var endStop = new SfGradientStop { Offset = 1 };
            endStop.SetBinding(SfGradientStop.ColorProperty, "BackgroundGradientEnd");

            var brush = new SfLinearGradientBrush();
            brush.GradientStops.Add(startStop);
            brush.GradientStops.Add(endStop);

            // Added first so it sits behind the content added to the same grid cell.
            grid.Children.Add(new SfGradientView { BackgroundBrush = brush });

            var content = new StackLayout
            {
                Margin = new Thickness(15),
                Spacing = 5
            };

            content.Children.Add(CreateCardLabel(12, "Category"));
            content.Children.Add(CreateCardLabel(24, "CategoryValue"));

            var chart = new SfChart
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 11, 0, 0),
                HeightRequest = Device.Idiom == TargetIdiom.Phone ? 44 : 80,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                PrimaryAxis = new DateTimeAxis
                {
                    ShowMajorGridLines = false,
                    RangePadding = DateTimeRangePadding.None,
                    IsVisible = false
                },
                SecondaryAxis = new NumericalAxis
                {
                    ShowMajorGridLines = false,
                    IsVisible = false
                }
            };

            var series = new SplineSeries
            {
                StrokeWidth = 2,
                XBindingPath = "XValue",
                YBindingPath = "YValue"
            };
            series.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("ChartData", BindingMode.TwoWay));
            // A dynamic resource, so the series colour follows theme changes at runtime.
            series.SetDynamicResource(ChartSeries.ColorProperty, "Gray-White");
            chart.Series.Add(series);

            content.Children.Add(chart);
            grid.Children.Add(content);
            card.Content = grid;

            return card;
        }

        private static Label CreateCardLabel(double fontSize, string textPath)
        {
            var label = new Label
            {
                LineHeight = Device.RuntimePlatform == Device.Android ? 1.25 : -1,
                FontSize = fontSize
            };
            label.SetDynamicResource(Label.TextColorProperty, "Gray-White");

            // Application.Current is null when the template is built outside a running app, so the
            // font lookup is skipped and the label keeps the default font.
            if (Application.Current != null && Application.Current.Resources.TryGetValue("Montserrat-SemiBold", out var font))
            {
                // The resource may be an OnPlatform<string>, which must be converted to the
                // current platform's value; a plain string is used as is, and any other type
                // leaves FontFamily null.
                label.FontFamily = font is OnPlatform<string> platformFont ? (string)platformFont : font as string;
            }

            label.SetBinding(Label.TextProperty, textPath);
            return label;
        }
    }
}

// Stand-in for Syncfusion's SfChart (Syncfusion.Core.XForms here): drawing the chart is renderer work, so the chart
// is an empty ContentView that keeps its axes and series; the series get the chart as parent and its BindingContext.
using System.Collections;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public class SfChart : ContentView
    {
        public SfChart()
        {
            Series.CollectionChanged += (s, e) =>
            {
                foreach (ChartSeries series in e.NewItems ?? new ChartSeries[0])
                {
                    series.Parent = this;
                    SetInheritedBindingContext(series, BindingContext);
                }
            };
        }

        /// <summary>
        /// These are plain properties in this stub, so they cannot be bound or styled. Syncfusion's
        /// chart backs its axes with bindable properties.
        /// </summary>
        public ChartAxis PrimaryAxis { get; set; }
        public ChartAxis SecondaryAxis { get; set; }
        public ObservableCollection<ChartSeries> Series { get; } = new ObservableCollection<ChartSeries>();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var series in Series)
                SetInheritedBindingContext(series, BindingContext);
        }
    }

    public enum DateTimeRangePadding
    {
        Auto,
        None
    }

    /// <summary>
    /// Axes are not bindable objects in this stub, so they get no BindingContext and their values
    /// cannot be bound, unlike Syncfusion's axes.
    /// </summary>
    public abstract class ChartAxis
    {
        public bool ShowMajorGridLines { get; set; } = true;
        public bool IsVisible { get; set; } = true;
    }

    public class DateTimeAxis : ChartAxis
    {
        public DateTimeRangePadding RangePadding { get; set; }
    }

    public class NumericalAxis : ChartAxis
    {
    }

    public abstract class ChartSeries : Element
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ChartSeries), null);
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(ChartSeries), Color.Default);

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public string XBindingPath { get; set; }
        public string YBindingPath { get; set; }
    }

    public class SplineSeries : ChartSeries
    {
        public double StrokeWidth { get; set; } = 1;
    }
}

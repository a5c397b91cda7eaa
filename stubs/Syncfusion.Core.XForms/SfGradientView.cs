// Stand-in for Syncfusion's gradient view and brushes (Syncfusion.Core.XForms): painting the gradient is renderer
// work, so these only keep their values; the view passes its BindingContext on to its brush and stops.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.XForms.Graphics
{
    public class SfGradientView : ContentView
    {
        /// <summary>
        /// This takes only the linear brush here, while Syncfusion's view takes any gradient brush,
        /// including the radial one.
        /// </summary>
        public static readonly BindableProperty BackgroundBrushProperty = BindableProperty.Create(nameof(BackgroundBrush), typeof(SfLinearGradientBrush), typeof(SfGradientView), null,
            propertyChanged: (b, o, n) => { if (n != null) SetInheritedBindingContext((BindableObject)n, b.BindingContext); });

        public SfLinearGradientBrush BackgroundBrush { get => (SfLinearGradientBrush)GetValue(BackgroundBrushProperty); set => SetValue(BackgroundBrushProperty, value); }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BackgroundBrush != null)
                SetInheritedBindingContext(BackgroundBrush, BindingContext);
        }
    }

    [ContentProperty(nameof(GradientStops))]
    public class SfLinearGradientBrush : BindableObject
    {
        public static readonly BindableProperty StartPointProperty = BindableProperty.Create(nameof(StartPoint), typeof(Point), typeof(SfLinearGradientBrush), default(Point));
        public static readonly BindableProperty EndPointProperty = BindableProperty.Create(nameof(EndPoint), typeof(Point), typeof(SfLinearGradientBrush), new Point(1, 1));

        public Point StartPoint { get => (Point)GetValue(StartPointProperty); set => SetValue(StartPointProperty, value); }
        public Point EndPoint { get => (Point)GetValue(EndPointProperty); set => SetValue(EndPointProperty, value); }
        public ObservableCollection<SfGradientStop> GradientStops { get; } = new ObservableCollection<SfGradientStop>();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var stop in GradientStops)
                SetInheritedBindingContext(stop, BindingContext);
        }
    }

    public class SfGradientStop : BindableObject
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(SfGradientStop), Color.Default);
        public static readonly BindableProperty OffsetProperty = BindableProperty.Create(nameof(Offset), typeof(double), typeof(SfGradientStop), 0d);

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public double Offset { get => (double)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
    }
}

using System;
using Syncfusion.XForms.ProgressBar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Views.Tracking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDeliveryTrackingPage : ContentPage
    {
        public ProductDeliveryTrackingPage()
        {
            InitializeComponent();
        }

        private DataTemplate CreateStepTemplate()
        {
            // The factory runs once per item, so each step gets its own spans and FormattedString;
            // a span instance cannot be shared between views.
            return new DataTemplate(() =>
            {
                var stepView = new StepView { Margin = new Thickness(20, 16, 0, 0) };
                stepView.SetBinding(StepView.StatusProperty, "StepStatus");

                var text = new FormattedString();
                text.Spans.Add(CreateBoundSpan("StatusName", 16));
                text.Spans.Add(new Span { Text = "\n" });
                text.Spans.Add(CreateBoundSpan("AuditDate", 14));
                text.Spans.Add(new Span { Text = "\n" });
                text.Spans.Add(CreateBoundSpan("TitleStatus", 14));
                text.Spans.Add(new Span { Text = "\n" });
                text.Spans.Add(CreateBoundSpan("Recipient", 14));
                text.Spans.Add(new Span { Text = "\n" });
                text.Spans.Add(CreateBoundSpan("RecipientName", 14));
                // The trailing blank line spaces this step's text from the next step.
                text.Spans.Add(new Span { Text = "\n\n" });

                stepView.SetValue(StepView.PrimaryFormattedTextProperty, text);
                return stepView;
            });
        }

        private Span CreateBoundSpan(string path, double fontSize)
        {
            var span = new Span { FontSize = fontSize };
            span.SetBinding(Span.TextProperty, path);
            // Setting the style after FontSize is harmless, because a style never overrides a
            // value set directly on the span.
            span.Style = GetSpanStyle();
            return span;
        }

        private Style GetSpanStyle()
        {
            // The page's own "SpanStyle" takes precedence over the application one. If neither
            // defines it, the indexer below throws.
            if (Resources.TryGetValue("SpanStyle", out var style))
                return (Style)style;
            return (Style)Application.Current.Resources["SpanStyle"];
        }
    }
}

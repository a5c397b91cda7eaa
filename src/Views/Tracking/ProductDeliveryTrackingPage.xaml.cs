/*
 * Builds the order-status page in code, showing one shipment's details and its tracking history
 * from a newly created ProductDeliveryTrackingViewModel. InitializeComponent first merges
 * Styles.xaml into the page resources, because the later lookups through FindStaticResource need
 * them. It then fills a six-row grid with icon and value labels bound to CurShipmentInfo, and adds
 * a vertical SfStepProgressBar whose items come from CurShipmentInfo.Tracking. Each step is drawn
 * by a StepView that StepTemplateLoader builds through CreateStepTemplate.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TelriNor.Helpers;
using TelriNor.ViewModels.Tracking;
using Syncfusion.XForms.ProgressBar;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TelriNor.Views.Tracking
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDeliveryTrackingPage : ContentPage
    {
        /// <summary>
        /// Kept as a field so the step bar, its state styles and its item template are set up in
        /// one place.
        /// </summary>
        private SfStepProgressBar stepProgress;

        public ProductDeliveryTrackingPage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var styles = new ResourceDictionary();
            styles.SetAndLoadSource(
                new Uri("Styles.xaml;assembly=TelriNor", UriKind.RelativeOrAbsolute),
                "Views/Tracking/Styles.xaml",
                typeof(ProductDeliveryTrackingPage).GetTypeInfo().Assembly,
                null);
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(styles);
            this.Resources = resources;

            this.Title = "Order Status";
            this.BackgroundColor = (Color)this.FindStaticResource("Gray-100");
            NavigationPage.SetHasNavigationBar(this, false);
            this.SetBinding(VisualElement.FlowDirectionProperty, new Binding("PageDirection"));
            Shell.SetNavBarIsVisible(this, false);
            this.BindingContext = new ProductDeliveryTrackingViewModel();

            var scrollView = new ScrollView();
            var mainLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0
            };

            var infoGrid = new Grid
            {
                Margin = new Thickness(0, 16, 0, 0),
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            infoGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-White");
            for (int row = 0; row < 6; row++)
            {
                infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30) });
            infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            infoGrid.Children.Add(this.CreateIconLabel(0, " \uE70D"));

            var awbGrid = new Grid();
            Grid.SetRow(awbGrid, 0);
            Grid.SetColumn(awbGrid, 1);
            awbGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            awbGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            awbGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var awbLabel = this.CreateValueLabel(0, "CurShipmentInfo.AWB");
            Grid.SetColumn(awbLabel, 0);
            awbGrid.Children.Add(awbLabel);

            var callRunnerButton = new Button();
            callRunnerButton.SetBinding(Button.CommandProperty, new Binding("CallRunnerClickedCommand"));
            callRunnerButton.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button));
            callRunnerButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("CurShipmentInfo.CanCallRunner"));
            Grid.SetRow(callRunnerButton, 1);
            Grid.SetColumn(callRunnerButton, 0);
            callRunnerButton.Text = (string)new TranslateExtension { Text = "TrackingPage_CallRunner" }.ProvideValue(null);
            awbGrid.Children.Add(callRunnerButton);

            infoGrid.Children.Add(awbGrid);

            infoGrid.Children.Add(this.CreateIconLabel(1, " \uE70B"));
            infoGrid.Children.Add(this.CreateValueLabel(1, "CurShipmentInfo.ConsigneeName"));
            infoGrid.Children.Add(this.CreateIconLabel(2, " \uE70A"));
            infoGrid.Children.Add(this.CreateValueLabel(2, "CurShipmentInfo.ToAddress"));
            infoGrid.Children.Add(this.CreateIconLabel(3, " \uE707"));
            infoGrid.Children.Add(this.CreateValueLabel(3, "CurShipmentInfo.Telephone"));
            infoGrid.Children.Add(this.CreateIconLabel(4, " \uE708"));
            infoGrid.Children.Add(this.CreateValueLabel(4, "CurShipmentInfo.Mobile"));
            infoGrid.Children.Add(this.CreateIconLabel(5, " \uE70C"));
            infoGrid.Children.Add(this.CreateValueLabel(5, "CurShipmentInfo.StatusName"));

            mainLayout.Children.Add(infoGrid);

            this.stepProgress = new SfStepProgressBar();
            this.stepProgress.Margin = new Thickness(0, 20, 0, 0);
            this.stepProgress.BackgroundColor = (Color)this.FindStaticResource("Gray-White");
            this.stepProgress.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("CurShipmentInfo.Tracking"));
            this.stepProgress.HorizontalOptions = LayoutOptions.FillAndExpand;
            this.stepProgress.SetValue(SfStepProgressBar.OrientationProperty, StepOrientation.Vertical);
            this.stepProgress.SetValue(SfStepProgressBar.TitleAlignmentProperty, StepTitleAlignment.Start);
            this.stepProgress.SetValue(SfStepProgressBar.TitleSpaceProperty, 12d);
            this.stepProgress.VerticalOptions = LayoutOptions.FillAndExpand;

            var notStartedStyle = new StepStyle<NotStartedStepState>();
            notStartedStyle.SetValue(StepStyle<NotStartedStepState>.MarkerContentSizeProperty, 12);
            notStartedStyle.SetValue(StepStyle<NotStartedStepState>.MarkerShapeTypeProperty, StepShapeType.Circle);
            this.stepProgress.SetValue(SfStepProgressBar.NotStartedStepStyleProperty, notStartedStyle);

            var inProgressStyle = new StepStyle<InProgressStepState>();
            inProgressStyle.MarkerFillColor = (Color)this.FindStaticResource("PrimaryColor");
            inProgressStyle.SetValue(StepStyle<InProgressStepState>.MarkerShapeTypeProperty, StepShapeType.Circle);
            inProgressStyle.MarkerStrokeColor = (Color)this.FindStaticResource("PrimaryDarkColor");
            inProgressStyle.ProgressLineColor = (Color)this.FindStaticResource("PrimaryColor");
            this.stepProgress.SetValue(SfStepProgressBar.InProgressStepStyleProperty, inProgressStyle);

            var completedStyle = new StepStyle<CompletedStepState>();
            completedStyle.MarkerContentFillColor = (Color)this.FindStaticResource("Gray-White");
            completedStyle.SetValue(StepStyle<CompletedStepState>.MarkerContentTypeProperty, StepContentType.Dot);
            completedStyle.MarkerFillColor = (Color)this.FindStaticResource("PrimaryColor");
            completedStyle.SetValue(StepStyle<CompletedStepState>.MarkerShapeTypeProperty, StepShapeType.Circle);
            completedStyle.MarkerStrokeColor = (Color)this.FindStaticResource("PrimaryDarkColor");
            this.stepProgress.SetValue(SfStepProgressBar.CompletedStepStyleProperty, completedStyle);

            var stepTemplate = new DataTemplate();
            var stepTemplateLoader = new StepTemplateLoader();
            stepTemplateLoader.parentValues = new object[] { stepTemplate, this.stepProgress, mainLayout, scrollView, this };
            stepTemplateLoader.root = this;
            ((IDataTemplate)stepTemplate).LoadTemplate = stepTemplateLoader.LoadDataTemplate;
            BindableLayout.SetItemTemplate(this.stepProgress, stepTemplate);

            mainLayout.Children.Add(this.stepProgress);
            scrollView.Content = mainLayout;
            this.Content = scrollView;
        }

        /// <summary>
        /// Puts a glyph label in column 0, the 30-unit-wide column, of the given row.
        /// </summary>
        private Label CreateIconLabel(int row, string glyph)
        {
            var label = this.CreateLabel("DispatchClientsFont");
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            label.Text = glyph;
            return label;
        }

        /// <summary>
        /// Puts a label in column 1 of the row, with its text bound to the given path on the view
        /// model.
        /// </summary>
        private Label CreateValueLabel(int row, string path)
        {
            var label = this.CreateLabel("Montserrat-SemiBold");
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 1);
            label.SetBinding(Label.TextProperty, new Binding(path));
            return label;
        }

        /// <summary>
        /// Throws if either resource key is missing from both the page and the application
        /// resources.
        /// </summary>
        private Label CreateLabel(string fontKey)
        {
            var label = new Label();
            label.FontFamily = (string)this.FindStaticResource(fontKey);
            label.FontSize = 20;
            label.TextColor = Color.Black;
            label.Style = (Style)this.FindStaticResource("LabelStyle");
            return label;
        }

        /// <summary>
        /// Searches the page's own resources first, then the application's, so page styles win over
        /// app-wide ones with the same key.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (this.Resources != null && this.Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources != null
                && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }

        /// <summary>
        /// Each step is a StepView whose text stacks the bound fields on separate lines, with a
        /// blank line after the last one.
        /// </summary>
        private DataTemplate CreateStepTemplate()
        {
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
                text.Spans.Add(new Span { Text = "\n\n" });

                stepView.SetValue(StepView.PrimaryFormattedTextProperty, text);
                return stepView;
            });
        }

        private Span CreateBoundSpan(string path, double fontSize)
        {
            var span = new Span { FontSize = fontSize };
            span.SetBinding(Span.TextProperty, path);
            span.Style = GetSpanStyle();
            return span;
        }

        /// <summary>
        /// Unlike FindStaticResource, this does not check Application.Current for null before the
        /// fallback.
        /// </summary>
        private Style GetSpanStyle()
        {
            if (Resources.TryGetValue("SpanStyle", out var style))
                return (Style)style;
            return (Style)Application.Current.Resources["SpanStyle"];
        }

        private class StepTemplateLoader
        {
            public object[] parentValues;
            public ProductDeliveryTrackingPage root;
            /// <summary>
            /// Builds a new template and calls CreateContent on every call, so each tracking item
            /// gets its own StepView.
            /// </summary>
            public object LoadDataTemplate() => root.CreateStepTemplate().CreateContent();
        }
    }
}

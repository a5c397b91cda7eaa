// Stand-in for Syncfusion's step progress bar (Syncfusion.SfProgressBar.XForms): SfStepProgressBar is a StackLayout,
// so BindableLayout fills it with the step views; StepView shows PrimaryFormattedText in a Label. Markers, lines and
// the step styles are renderer work; their values are only kept.
using Xamarin.Forms;

namespace Syncfusion.XForms.ProgressBar
{
    public enum StepStatus
    {
        NotStarted,
        InProgress,
        Completed
    }

    public enum StepOrientation
    {
        Horizontal,
        Vertical
    }

    public enum StepTitleAlignment
    {
        Start,
        Center,
        End
    }

    public enum StepShapeType
    {
        Circle,
        Square
    }

    public enum StepContentType
    {
        None,
        Dot,
        Tick
    }

    public class NotStartedStepState
    {
    }

    public class InProgressStepState
    {
    }

    public class CompletedStepState
    {
    }

    public class StepStyle<T> : BindableObject
    {
        public static readonly BindableProperty MarkerContentSizeProperty = BindableProperty.Create(nameof(MarkerContentSize), typeof(double), typeof(StepStyle<T>), 0d);
        public static readonly BindableProperty MarkerShapeTypeProperty = BindableProperty.Create(nameof(MarkerShapeType), typeof(StepShapeType), typeof(StepStyle<T>), StepShapeType.Circle);
        public static readonly BindableProperty MarkerFillColorProperty = BindableProperty.Create(nameof(MarkerFillColor), typeof(Color), typeof(StepStyle<T>), Color.Default);
        public static readonly BindableProperty MarkerStrokeColorProperty = BindableProperty.Create(nameof(MarkerStrokeColor), typeof(Color), typeof(StepStyle<T>), Color.Default);
        public static readonly BindableProperty ProgressLineColorProperty = BindableProperty.Create(nameof(ProgressLineColor), typeof(Color), typeof(StepStyle<T>), Color.Default);
        public static readonly BindableProperty MarkerContentFillColorProperty = BindableProperty.Create(nameof(MarkerContentFillColor), typeof(Color), typeof(StepStyle<T>), Color.Default);
        public static readonly BindableProperty MarkerContentTypeProperty = BindableProperty.Create(nameof(MarkerContentType), typeof(StepContentType), typeof(StepStyle<T>), StepContentType.None);

        public double MarkerContentSize { get => (double)GetValue(MarkerContentSizeProperty); set => SetValue(MarkerContentSizeProperty, value); }
        public StepShapeType MarkerShapeType { get => (StepShapeType)GetValue(MarkerShapeTypeProperty); set => SetValue(MarkerShapeTypeProperty, value); }
        public Color MarkerFillColor { get => (Color)GetValue(MarkerFillColorProperty); set => SetValue(MarkerFillColorProperty, value); }
        public Color MarkerStrokeColor { get => (Color)GetValue(MarkerStrokeColorProperty); set => SetValue(MarkerStrokeColorProperty, value); }
        public Color ProgressLineColor { get => (Color)GetValue(ProgressLineColorProperty); set => SetValue(ProgressLineColorProperty, value); }
        public Color MarkerContentFillColor { get => (Color)GetValue(MarkerContentFillColorProperty); set => SetValue(MarkerContentFillColorProperty, value); }
        public StepContentType MarkerContentType { get => (StepContentType)GetValue(MarkerContentTypeProperty); set => SetValue(MarkerContentTypeProperty, value); }
    }

    public class SfStepProgressBar : StackLayout
    {
        /// <summary>
        /// This hides StackLayout's own Orientation, which stays at its Vertical default. So
        /// BindableLayout's step views stack top to bottom even with the Horizontal default here,
        /// while Syncfusion lines the steps up in a row for Horizontal.
        /// </summary>
        public static readonly new BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StepOrientation), typeof(SfStepProgressBar), StepOrientation.Horizontal);
        public static readonly BindableProperty TitleAlignmentProperty = BindableProperty.Create(nameof(TitleAlignment), typeof(StepTitleAlignment), typeof(SfStepProgressBar), StepTitleAlignment.Center);
        public static readonly BindableProperty TitleSpaceProperty = BindableProperty.Create(nameof(TitleSpace), typeof(double), typeof(SfStepProgressBar), 0d);
        public static readonly BindableProperty NotStartedStepStyleProperty = BindableProperty.Create(nameof(NotStartedStepStyle), typeof(StepStyle<NotStartedStepState>), typeof(SfStepProgressBar), null);
        public static readonly BindableProperty InProgressStepStyleProperty = BindableProperty.Create(nameof(InProgressStepStyle), typeof(StepStyle<InProgressStepState>), typeof(SfStepProgressBar), null);
        public static readonly BindableProperty CompletedStepStyleProperty = BindableProperty.Create(nameof(CompletedStepStyle), typeof(StepStyle<CompletedStepState>), typeof(SfStepProgressBar), null);

        public new StepOrientation Orientation { get => (StepOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
        public StepTitleAlignment TitleAlignment { get => (StepTitleAlignment)GetValue(TitleAlignmentProperty); set => SetValue(TitleAlignmentProperty, value); }
        public double TitleSpace { get => (double)GetValue(TitleSpaceProperty); set => SetValue(TitleSpaceProperty, value); }
        public StepStyle<NotStartedStepState> NotStartedStepStyle { get => (StepStyle<NotStartedStepState>)GetValue(NotStartedStepStyleProperty); set => SetValue(NotStartedStepStyleProperty, value); }
        public StepStyle<InProgressStepState> InProgressStepStyle { get => (StepStyle<InProgressStepState>)GetValue(InProgressStepStyleProperty); set => SetValue(InProgressStepStyleProperty, value); }
        public StepStyle<CompletedStepState> CompletedStepStyle { get => (StepStyle<CompletedStepState>)GetValue(CompletedStepStyleProperty); set => SetValue(CompletedStepStyleProperty, value); }
    }

    public class StepView : ContentView
    {
        public static readonly BindableProperty StatusProperty = BindableProperty.Create(nameof(Status), typeof(StepStatus), typeof(StepView), StepStatus.NotStarted);
        public static readonly BindableProperty PrimaryFormattedTextProperty = BindableProperty.Create(nameof(PrimaryFormattedText), typeof(FormattedString), typeof(StepView), null);
        public static readonly BindableProperty ProgressValueProperty = BindableProperty.Create(nameof(ProgressValue), typeof(double), typeof(StepView), 0d);

        /// <summary>
        /// Only the primary text is shown. Status and ProgressValue change nothing drawn here,
        /// whereas Syncfusion draws each step's marker and progress line from them.
        /// </summary>
        public StepView()
        {
            var label = new Label();
            label.SetBinding(Label.FormattedTextProperty, new Binding(nameof(PrimaryFormattedText), source: this));
            Content = label;
        }

        public StepStatus Status { get => (StepStatus)GetValue(StatusProperty); set => SetValue(StatusProperty, value); }
        public FormattedString PrimaryFormattedText { get => (FormattedString)GetValue(PrimaryFormattedTextProperty); set => SetValue(PrimaryFormattedTextProperty, value); }
        public double ProgressValue { get => (double)GetValue(ProgressValueProperty); set => SetValue(ProgressValueProperty, value); }
    }
}

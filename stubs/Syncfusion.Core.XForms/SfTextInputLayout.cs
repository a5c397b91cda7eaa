// Stand-in for Syncfusion's SfTextInputLayout (Syncfusion.Core.XForms): a ContentView that shows its Hint as a Label
// above the hosted InputView; the outline and colours are renderer work and are only kept.
using Xamarin.Forms;

namespace Syncfusion.XForms.TextInputLayout
{
    public enum ContainerType
    {
        Filled,
        Outlined,
        None
    }

    public class SfTextInputLayout : ContentView
    {
        public static readonly BindableProperty InputViewProperty = BindableProperty.Create(nameof(InputView), typeof(View), typeof(SfTextInputLayout), null,
            propertyChanged: (b, o, n) => ((SfTextInputLayout)b).ShowInputView((View)o, (View)n));
        public static readonly BindableProperty HintProperty = BindableProperty.Create(nameof(Hint), typeof(string), typeof(SfTextInputLayout), null);
        public static readonly BindableProperty ContainerTypeProperty = BindableProperty.Create(nameof(ContainerType), typeof(ContainerType), typeof(SfTextInputLayout), ContainerType.Filled);
        public static readonly BindableProperty IsHintAlwaysFloatedProperty = BindableProperty.Create(nameof(IsHintAlwaysFloated), typeof(bool), typeof(SfTextInputLayout), false);
        public static readonly BindableProperty OutlineCornerRadiusProperty = BindableProperty.Create(nameof(OutlineCornerRadius), typeof(double), typeof(SfTextInputLayout), 0d);
        public static readonly BindableProperty UnfocusedColorProperty = BindableProperty.Create(nameof(UnfocusedColor), typeof(Color), typeof(SfTextInputLayout), Color.Default);
        public static readonly BindableProperty FocusedColorProperty = BindableProperty.Create(nameof(FocusedColor), typeof(Color), typeof(SfTextInputLayout), Color.Default);
        public static readonly BindableProperty ContainerBackgroundColorProperty = BindableProperty.Create(nameof(ContainerBackgroundColor), typeof(Color), typeof(SfTextInputLayout), Color.Default);
        /// <summary>
        /// No helper or error labels are laid out in this stub, so this value changes nothing.
        /// Syncfusion's layout keeps room below the input for assistive text when it is true.
        /// </summary>
        public static readonly BindableProperty ReserveSpaceForAssistiveLabelsProperty = BindableProperty.Create(nameof(ReserveSpaceForAssistiveLabels), typeof(bool), typeof(SfTextInputLayout), true);
        public static readonly BindableProperty InputViewPaddingProperty = BindableProperty.Create(nameof(InputViewPadding), typeof(Thickness), typeof(SfTextInputLayout), default(Thickness));
        public static readonly BindableProperty FocusedStrokeWidthProperty = BindableProperty.Create(nameof(FocusedStrokeWidth), typeof(double), typeof(SfTextInputLayout), 2d);
        public static readonly BindableProperty StrokeThicknessProperty = BindableProperty.CreateAttached("StrokeThickness", typeof(double), typeof(SfTextInputLayout), 1d);
        public static readonly BindableProperty FocusedStrokeThicknessProperty = BindableProperty.CreateAttached("FocusedStrokeThickness", typeof(double), typeof(SfTextInputLayout), 2d);

        readonly StackLayout layout = new StackLayout { Spacing = 0 };

        public SfTextInputLayout()
        {
            // The hint always sits above the input in this stub, so IsHintAlwaysFloated has no
            // effect. Syncfusion's layout shows the hint inside an empty, unfocused input and
            // floats it up on focus or when there is text.
            var hint = new Label();
            hint.SetBinding(Label.TextProperty, new Binding(nameof(Hint), source: this));
            layout.Children.Add(hint);
            Content = layout;
        }

        public View InputView { get => (View)GetValue(InputViewProperty); set => SetValue(InputViewProperty, value); }
        public string Hint { get => (string)GetValue(HintProperty); set => SetValue(HintProperty, value); }
        public ContainerType ContainerType { get => (ContainerType)GetValue(ContainerTypeProperty); set => SetValue(ContainerTypeProperty, value); }
        public bool IsHintAlwaysFloated { get => (bool)GetValue(IsHintAlwaysFloatedProperty); set => SetValue(IsHintAlwaysFloatedProperty, value); }
        public double OutlineCornerRadius { get => (double)GetValue(OutlineCornerRadiusProperty); set => SetValue(OutlineCornerRadiusProperty, value); }
        public Color UnfocusedColor { get => (Color)GetValue(UnfocusedColorProperty); set => SetValue(UnfocusedColorProperty, value); }
        public Color FocusedColor { get => (Color)GetValue(FocusedColorProperty); set => SetValue(FocusedColorProperty, value); }
        public Color ContainerBackgroundColor { get => (Color)GetValue(ContainerBackgroundColorProperty); set => SetValue(ContainerBackgroundColorProperty, value); }
        public bool ReserveSpaceForAssistiveLabels { get => (bool)GetValue(ReserveSpaceForAssistiveLabelsProperty); set => SetValue(ReserveSpaceForAssistiveLabelsProperty, value); }
        public Thickness InputViewPadding { get => (Thickness)GetValue(InputViewPaddingProperty); set => SetValue(InputViewPaddingProperty, value); }
        public double FocusedStrokeWidth { get => (double)GetValue(FocusedStrokeWidthProperty); set => SetValue(FocusedStrokeWidthProperty, value); }

        public static double GetStrokeThickness(BindableObject view) => (double)view.GetValue(StrokeThicknessProperty);
        public static void SetStrokeThickness(BindableObject view, double value) => view.SetValue(StrokeThicknessProperty, value);
        public static double GetFocusedStrokeThickness(BindableObject view) => (double)view.GetValue(FocusedStrokeThicknessProperty);
        public static void SetFocusedStrokeThickness(BindableObject view, double value) => view.SetValue(FocusedStrokeThicknessProperty, value);

        void ShowInputView(View oldView, View newView)
        {
            if (oldView != null)
                layout.Children.Remove(oldView);
            if (newView != null)
                layout.Children.Add(newView);
        }
    }
}

// Stand-in for Syncfusion's SfCardView (Syncfusion.Core.XForms): a ContentView showing its Content; the rounded
// card is renderer work.
using Xamarin.Forms;

namespace Syncfusion.XForms.Cards
{
    public class SfCardView : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(SfCardView), default(Thickness));

        public Thickness CornerRadius { get => (Thickness)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
    }
}

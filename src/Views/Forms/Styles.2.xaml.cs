using Xamarin.Forms;

namespace TelriNor.Views.Forms
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
            // Loads the compiled XAML styles; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}

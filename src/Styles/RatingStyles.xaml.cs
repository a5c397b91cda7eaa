/*
 * A XAML resource dictionary, compiled at build time, with members kept from linker removal.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RatingStyles : ResourceDictionary
    {
        public RatingStyles()
        {
            // Loads the companion XAML's resources; without it the dictionary stays empty.
            InitializeComponent();
        }
    }
}

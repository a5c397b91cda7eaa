/*
 * Code-behind for a second XAML-compiled resource dictionary, populated on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Colors : ResourceDictionary
    {
        public Colors()
        {
            // Without this call, the markup's resources are never added.
            InitializeComponent();
        }
    }
}

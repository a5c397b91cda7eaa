/*
 * Code-behind for a content page defined in XAML; the constructor loads the markup, which is
 * compiled at build time.
 */
using TelriNor.ViewModels.AboutUs;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TelriNor.Views.AboutUs
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutUsSimplePage : ContentPage
    {
        public AboutUsSimplePage()
        {
            // Named XAML elements are usable only after this call returns.
            InitializeComponent();
        }
    }
}

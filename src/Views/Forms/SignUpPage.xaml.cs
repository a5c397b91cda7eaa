using TelriNor.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TelriNor.Views.Forms
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpPage : ContentPage
    {
        /// <summary>
        /// Code-behind only builds the XAML view; no sign-up logic lives in this class.
        /// </summary>
        public SignUpPage()
        {
            // Must run first so XAML-named elements exist before anything touches them.
            InitializeComponent();
        }
    }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelriNor.ViewModels.Forms;
using TelriNor.Models;
using TelriNor.ViewModels;
using TelriNor.Views.Data_View;

namespace TelriNor.Views.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpPage : ContentPage
    {
        public SignUpPage()
        {
            // InitializeComponent must run first, so the XAML bindings exist before BindingContext
            // is assigned.
            InitializeComponent();
            // The view model receives this page's Navigation so its GoBack and NewClient commands
            // can move between pages.
            BindingContext = new NewClientViewModel(Navigation);
        }
    }
}

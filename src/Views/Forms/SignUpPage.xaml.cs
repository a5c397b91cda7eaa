/*
 * Compiled XAML content page that loads its layout and binds it to a NewClientViewModel built with
 * the page's navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using TelriNor.ViewModels.Forms;
using TelriNor.Models;
using TelriNor.ViewModels;

namespace TelriNor.Views.Forms
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpPage : ContentPage
    {
        public SignUpPage()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the XAML bindings already exist and resolve
            // against this view model.
            BindingContext = new NewClientViewModel(Navigation);
        }
    }
}

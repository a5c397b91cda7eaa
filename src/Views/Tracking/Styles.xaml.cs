/*
 * Compiled XAML resource dictionary whose constructor loads the resources declared in its markup.
 */
namespace TelriNor.Views.Tracking
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;


    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Styles : global::Xamarin.Forms.ResourceDictionary {

        public Styles() {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}

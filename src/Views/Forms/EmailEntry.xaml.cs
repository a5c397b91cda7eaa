/*
 * A Xamarin.Forms content view whose layout comes from compiled XAML.
 */
namespace TelriNor.Views.Forms {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailEntry : ContentView {

        public EmailEntry() {
            // Builds the XAML-defined children, so it must run first.
            this.InitializeComponent();
        }
    }
}

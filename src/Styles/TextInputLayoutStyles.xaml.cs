/*
 * A XAML-compiled resource dictionary whose constructor fills itself from its paired markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextInputLayoutStyles : ResourceDictionary
    {
        public TextInputLayoutStyles()
        {
            // Populates the dictionary from the XAML, so resource lookups find nothing without
            // this call.
            InitializeComponent();
        }
    }
}

/*
 * Resource dictionary whose entries come from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BorderStyles : ResourceDictionary
    {
        public BorderStyles()
        {
            // Without this call the entries are never loaded.
            InitializeComponent();
        }
    }
}

/*
 * Resource dictionary whose entries are declared in its XAML, which is compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BoxViewStyles : ResourceDictionary
    {
        public BoxViewStyles()
        {
            // Loads the XAML-declared entries into this dictionary; without this call none of them
            // are added.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a resource dictionary whose entries come from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckBoxStyles : ResourceDictionary
    {
        public CheckBoxStyles()
        {
            // Adds the entries defined in the XAML to this dictionary.
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a XAML resource dictionary, compiled ahead of time and kept whole by the linker.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class ComboBoxStyles : ResourceDictionary
    {
        public ComboBoxStyles()
        {
            // Loads the compiled XAML entries into this dictionary; without this call it stays
            // empty.
            InitializeComponent();
        }
    }
    
}

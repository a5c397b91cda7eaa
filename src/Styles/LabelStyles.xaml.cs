/*
 * Code-behind for a XAML resource dictionary, compiled at build time and filled on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelStyles : ResourceDictionary
    {
        public LabelStyles ()
        {
            InitializeComponent ();
        }
    }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonStyles : ResourceDictionary
    {
        /// <summary>
        /// Code-behind that loads the button styles declared in the paired XAML.
        /// </summary>
        public ButtonStyles()
        {
            InitializeComponent();
        }
    }
}

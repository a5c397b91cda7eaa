using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FontIcons : ResourceDictionary
    {
        /// <summary>
        /// Code-behind that loads the icon glyph strings declared in the paired XAML.
        /// </summary>
        public FontIcons()
        {
            InitializeComponent();
        }
    }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GradientViewStyles : ResourceDictionary
    {
        /// <summary>
        /// Code-behind for the gradient view dictionary that the theme merges; it holds no styles.
        /// </summary>
        public GradientViewStyles()
        {
            InitializeComponent();
        }
    }
}

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
    /// <summary>
    /// Resource dictionary for avatar view styles.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvatarViewStyles : ResourceDictionary
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AvatarViewStyles"/> class.
        /// </summary>
        public AvatarViewStyles()
        {
            // Loads the XAML-defined styles, including the keyed AvatarViewStyle; lookups by that
            // key fail until this runs.
            this.InitializeComponent();
        }
        #endregion
    }
}

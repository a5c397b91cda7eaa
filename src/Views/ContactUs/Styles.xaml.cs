/*
 * Resource dictionary whose entries are defined in its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TelriNor.Views.ContactUs
{
    [Preserve(AllMembers = true)]
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
            // Loads the XAML-declared resources into this dictionary; without it, it stays empty.
            InitializeComponent();
        }
    }
}

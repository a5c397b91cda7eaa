/*
 * Loads the style resources defined in the matching XAML through InitializeComponent.
 */
using Xamarin.Forms;

namespace TelriNor.Views.AboutUs
{
	public partial class Styles : ResourceDictionary
	{
		public Styles ()
		{
            InitializeComponent();
        }
	}
}

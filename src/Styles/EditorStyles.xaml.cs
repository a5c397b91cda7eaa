/*
 * Code-behind for a compiled XAML resource dictionary, whose constructor fills it with the
 * markup-defined resources via InitializeComponent.
 */
using TelriNor.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditorStyles : ResourceDictionary
	{
		public EditorStyles()
		{
			InitializeComponent();
		}
	}
}

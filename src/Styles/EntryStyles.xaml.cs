/*
 * Code-behind for a compiled XAML resource dictionary; constructing it runs InitializeComponent,
 * which loads its markup-defined resources.
 */
using TelriNor.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Styles
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EntryStyles : ResourceDictionary
	{
		public EntryStyles()
		{
			InitializeComponent();
		}
	}
}

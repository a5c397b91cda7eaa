/*
 * Resource dictionary compiled from its paired XAML, with all members kept from linker removal.
 */
namespace TelriNor.Styles
{
	[Xamarin.Forms.Internals.PreserveAttribute(AllMembers=true)]
	[Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class SegmentedControlStyles : global::Xamarin.Forms.ResourceDictionary
	{
		public SegmentedControlStyles ()
		{
			// Loads the entries declared in the paired XAML into this dictionary.
			this.InitializeComponent ();
		}
	}
}

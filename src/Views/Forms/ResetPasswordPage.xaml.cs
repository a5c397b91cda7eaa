/*
 * Code-behind for a compiled XAML content page; its constructor builds the page from markup and
 * adds no state or logic of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using Syncfusion.XForms.Core;
using Syncfusion.XForms.Graphics;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Buttons;
using TelriNor.Controls;


namespace TelriNor.Views.Forms
{	
	[Preserve(AllMembers = true)]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ResetPasswordPage : ContentPage
	{
		public ResetPasswordPage ()
		{
			// Named elements from the markup are assigned here, so any later code touching them
			// must run after this call.
			InitializeComponent ();
		}
	}
}

/*
 * Loads a XAML-compiled resource dictionary and, on each call to LoadDataTemplate, builds a new
 * scroll view with its vertical scroll bar hidden, wrapping an empty content presenter.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TelriNor.Views.ShipmentsDetails
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[Xamarin.Forms.Internals.Preserve(AllMembers = true)]
	public partial class Styles : ResourceDictionary
	{
		public Styles()
		{
			InitializeComponent();
		}

		internal object LoadDataTemplate()
		{
			var contentPresenter = new ContentPresenter();
			var scrollView = new ScrollView();
			// Each returned view gets a fresh name scope of its own, so name lookups in one
			// instance stay separate from other instances.
			NameScope.SetNameScope(scrollView, new NameScope());
			scrollView.VerticalScrollBarVisibility = ScrollBarVisibility.Never;
			scrollView.Content = contentPresenter;
			return scrollView;
		}
	}
}

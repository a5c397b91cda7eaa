// Stand-in for Syncfusion's SfNavigationDrawer (Syncfusion.Core.XForms here): a Grid holding the main view and, over
// it, the drawer (header and content views), which is visible only while IsOpen. All three views sit in the
// drawer's own tree, so they inherit its BindingContext.
using Xamarin.Forms;

namespace Syncfusion.SfNavigationDrawer.XForms
{
    public class SfNavigationDrawer : Xamarin.Forms.ContentView
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfNavigationDrawer), false, BindingMode.TwoWay);

        readonly Xamarin.Forms.ContentView main = new Xamarin.Forms.ContentView();
        readonly Xamarin.Forms.ContentView header = new Xamarin.Forms.ContentView();
        readonly Xamarin.Forms.ContentView drawerContent = new Xamarin.Forms.ContentView();

        public SfNavigationDrawer()
        {
            var drawer = new StackLayout { Spacing = 0, IsVisible = false, Children = { header, drawerContent } };
            drawer.SetBinding(IsVisibleProperty, new Binding(nameof(IsOpen), source: this));
            Content = new Grid { Children = { main, drawer } };
        }

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
        public View ContentView { get => main.Content; set => main.Content = value; }
        public View DrawerHeaderView { get => header.Content; set => header.Content = value; }
        public View DrawerContentView { get => drawerContent.Content; set => drawerContent.Content = value; }
    }
}

using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace TelriNor.Behaviors
{
    /// <summary>
    /// Makes the list as tall as its rows, so that the page scrolls instead of the list: each time a row
    /// comes or goes, the list asks for the height that its rows measure.
    /// </summary>
    public class SfListViewExtendHeightBehavior : Behavior<SfListView>
    {
        protected override void OnAttachedTo(SfListView listView)
        {
            base.OnAttachedTo(listView);
            var rows = (Layout<View>)listView.Content;
            rows.ChildAdded += (s, e) => Extend(listView);
            rows.ChildRemoved += (s, e) => Extend(listView);
        }

        static void Extend(SfListView listView)
        {
            var width = listView.Width > 0 ? listView.Width : double.PositiveInfinity;
            listView.HeightRequest = listView.Content.Measure(width, double.PositiveInfinity).Request.Height;
        }
    }
}

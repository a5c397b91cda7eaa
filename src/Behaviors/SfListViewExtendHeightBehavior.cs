using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace TelriNor.Behaviors
{
    /// <summary>
    /// Makes the list as tall as its rows. The SfListView stand-in does not scroll: it lays its rows out in
    /// a grid and already measures to their full height, so nothing is left to do here.
    /// </summary>
    public class SfListViewExtendHeightBehavior : Behavior<SfListView>
    {
    }
}

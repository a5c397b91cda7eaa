// Stand-in for Syncfusion's SfMaps (Syncfusion.Core.XForms here): drawing the map is renderer work; the map keeps
// its layers and shows, for each marker of each layer, the view made from that layer's MarkerTemplate with the
// marker as BindingContext. The layers get the map's BindingContext.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.SfMaps.XForms
{
    [ContentProperty(nameof(Layers))]
    public class SfMaps : ContentView
    {
        readonly StackLayout markers = new StackLayout();

        public SfMaps()
        {
            Content = markers;
            Layers.CollectionChanged += (s, e) =>
            {
                foreach (ImageryLayer layer in e.NewItems ?? new ImageryLayer[0])
                {
                    SetInheritedBindingContext(layer, BindingContext);
                    layer.PropertyChanged += (sender, args) => ShowMarkers();
                }
                ShowMarkers();
            };
        }

        public ObservableCollection<ImageryLayer> Layers { get; } = new ObservableCollection<ImageryLayer>();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var layer in Layers)
                SetInheritedBindingContext(layer, BindingContext);
        }

        /// <summary>
        /// Marker views are stacked in one column in layer order, and Latitude and Longitude are
        /// ignored. Syncfusion's maps place each marker view at its coordinates.
        /// </summary>
        void ShowMarkers()
        {
            markers.Children.Clear();
            foreach (var layer in Layers)
            {
                if (layer.Markers == null || layer.MarkerTemplate == null)
                    continue;
                foreach (var marker in layer.Markers)
                {
                    var view = (View)layer.MarkerTemplate.CreateContent();
                    view.BindingContext = marker;
                    markers.Children.Add(view);
                }
            }
        }
    }

    public class ImageryLayer : BindableObject
    {
        public static readonly BindableProperty MarkersProperty = BindableProperty.Create(nameof(Markers), typeof(ObservableCollection<MapMarker>), typeof(ImageryLayer), null);
        public static readonly BindableProperty MarkerTemplateProperty = BindableProperty.Create(nameof(MarkerTemplate), typeof(DataTemplate), typeof(ImageryLayer), null);

        public ObservableCollection<MapMarker> Markers { get => (ObservableCollection<MapMarker>)GetValue(MarkersProperty); set => SetValue(MarkersProperty, value); }
        public DataTemplate MarkerTemplate { get => (DataTemplate)GetValue(MarkerTemplateProperty); set => SetValue(MarkerTemplateProperty, value); }
    }

    public class MapMarker
    {
        public string Label { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
    }
}

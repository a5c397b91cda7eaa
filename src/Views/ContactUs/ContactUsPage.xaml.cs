/*
 * Shows a map with one marker per branch on the contact page. The constructor gives the map layer
 * a marker template and the marker list from Main.FreeInfo. BranchMarkerTemplate builds the view
 * drawn for each marker: a card of branch details above a pin image, bound by property name to
 * that marker's data.
 */
using TelriNor.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TelriNor.Views.ContactUs
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactUsPage : ContentPage
    {
        public ContactUsPage()
        {
            // Runs first so the XAML-declared layer exists before the next lines assign to it.
            InitializeComponent();
            // The free info is loaded before the page opens; its branch marker is drawn through
            // the template class BranchMarkerTemplate below.
            layer.MarkerTemplate = new DataTemplate(new BranchMarkerTemplate().LoadDataTemplate);
            layer.Markers = Main.FreeInfo.GetMapMarkers();
        }

        private sealed partial class BranchMarkerTemplate
        {
            /// <summary>
            /// The DataTemplate calls this once for each rendered marker, so every marker gets its
            /// own fresh controls whose bindings resolve against that marker's data.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var header = new Label
                {
                    Margin = new Thickness(0, 16, 0, 4),
                    FontFamily = (string)Application.Current.Resources["Montserrat-SemiBold"],
                    FontSize = 16,
                    LineHeight = Device.RuntimePlatform == Device.Android ? 1.5 : -1
                };
                header.SetBinding(Label.TextProperty, new Binding("Header"));
                // A dynamic resource keeps the color tracking the current resource dictionary,
                // whereas the indexer reads above happen once and throw if a key is missing.
                header.SetDynamicResource(Label.TextColorProperty, "Gray-900");

                var branchAddress = new Label
                {
                    FontSize = 12,
                    Style = (Style)Application.Current.Resources["labelStyle"]
                };
                branchAddress.SetBinding(Label.TextProperty, new Binding("BranchAddress"));

                var emailId = new Label
                {
                    FontSize = 12,
                    Style = (Style)Application.Current.Resources["labelStyle"]
                };
                emailId.SetBinding(Label.TextProperty, new Binding("EmailId"));

                // This bottom margin and the header's top margin give the card its vertical
                // spacing, since the frame's own vertical padding is zero.
                var phoneNumber = new Label
                {
                    Margin = new Thickness(0, 0, 0, 16),
                    FontSize = 12,
                    Style = (Style)Application.Current.Resources["labelStyle"]
                };
                phoneNumber.SetBinding(Label.TextProperty, new Binding("PhoneNumber"));

                var frame = new Frame
                {
                    CornerRadius = 5,
                    HasShadow = true,
                    Margin = new Thickness(0, 0, 0, 0),
                    Padding = new Thickness(16, 0, 9, 0),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Start,
                    Content = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        Spacing = 0,
                        VerticalOptions = LayoutOptions.Start,
                        Children =
                        {
                            header,
                            branchAddress,
                            emailId,
                            phoneNumber
                        }
                    }
                };
                frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-White");
                frame.SetDynamicResource(Frame.BorderColorProperty, "Gray-White");

                var pinImage = new Image
                {
                    HeightRequest = 25,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    WidthRequest = 25,
                    Margin = new Thickness(10, 5, 0, 0)
                };
                pinImage.SetBinding(Image.SourceProperty, new Binding("PinImage"));

                // Stacks vertically, with the card above the 25-unit pin image, which sits at the
                // left with a 10-unit inset.
                return new StackLayout
                {
                    Children =
                    {
                        frame,
                        pinImage
                    }
                };
            }
        }
    }
}

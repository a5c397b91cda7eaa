/*
 * Builds a pickup-request form entirely in code and binds it to a NewPickupViewModel.
 * InitializeComponent loads styles and sets the view model. It then stacks a nine-row grid of
 * labelled entries, date and time pickers, a status label and a submit button bound to the view
 * model's save command. CreateEntryRow gives each text field a label and a border. FindResource
 * and Translate supply styles and localized text. After layout, the constructor may replace the
 * bundled background with a remote image.
 */
using System;
using Syncfusion.XForms.Buttons;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Reflection;
using TelriNor.Controls;
using TelriNor.Converters;
using TelriNor.Helpers;
using TelriNor.ViewModels.Forms;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Graphics;

namespace TelriNor.Views.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewPickupPage : ContentPage
    {
        private Label lblFormTitle;

        private BorderlessEntry PickupAddressEntry;

        private BorderlessEntry ContactpersonEntry;

        private BorderlessEntry PhoneEntry;

        private BorderlessEntry NumberOfAWBsEntry;

        private BorderlessEntry NotesEntry;

        private Label lblRequiredData;

        private SfButton cmdRegister;

        public NewPickupPage()
        {
            // Runs first because it sets Resources and a bundled background, which the steps below
            // may overwrite.
            InitializeComponent();
            // Use CompanyID as ImageID for background
            try
            {
                string url = TelriNor.Shared.Main.BackgroundUrl;
                // A null or empty BackgroundUrl falls back to a per-company image only when
                // CompanyID is positive; otherwise url stays empty and the bundled background is
                // kept.
                if (url == null || url == "")
                {
                    url = TelriNor.Shared.Main.CompanyID > 0 ? "https://images.example/ClientsJSON/ClientImages/" + TelriNor.Shared.Main.CompanyID.ToString() + "/background.png" : "";
                }
                if (url != "")
                {
                    // If new Uri throws on a malformed url, the empty catch leaves the bundled
                    // background in place.
                    this.BackgroundImageSource = ImageSource.FromUri(new Uri(url));
                }
            }
            catch (Exception)
            {
            }
        }

        private void InitializeComponent()
        {
            var styles = new ResourceDictionary();
            styles.SetAndLoadSource(
                new Uri("Styles.xaml;assembly=TelriNor", UriKind.RelativeOrAbsolute),
                "Views/Forms/Styles.xaml",
                typeof(NewPickupPage).GetTypeInfo().Assembly,
                null);

            var colorConverter = new BooleanToColorConverter();
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(styles);
            resources.Add("ColorConverter", colorConverter);
            this.Resources = resources;

            bool isLandscape = DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Landscape;

            this.BackgroundImageSource = Device.RuntimePlatform == Device.iOS && isLandscape
                ? "LoginBackground-Landscape.png"
                : "LoginBackground.png";
            NavigationPage.SetHasNavigationBar(this, false);
            this.SetBinding(VisualElement.FlowDirectionProperty, new Binding("PageDirection"));
            this.Style = this.FindResource<Style>("ContentPageStyle");
            this.BindingContext = new NewPickupViewModel();

            var formGrid = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            for (int i = 0; i < 9; i++)
            {
                formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            // Title
            this.lblFormTitle = new Label
            {
                FontFamily = this.FindResource<string>("Montserrat-SemiBold"),
                FontSize = 20,
                HorizontalOptions = LayoutOptions.Center
            };
            this.lblFormTitle.Style = this.FindResource<Style>("LabelStyle");
            this.lblFormTitle.Text = Translate("NewPickupPage_lblFormTitle");
            Grid.SetRow(this.lblFormTitle, 0);
            formGrid.Children.Add(this.lblFormTitle);

            // Entry fields
            this.PickupAddressEntry = new BorderlessEntry();
            formGrid.Children.Add(this.CreateEntryRow(1, "NewPickupPage_PickupAddressEntry", this.PickupAddressEntry, "PickupAddress", colorConverter));

            this.ContactpersonEntry = new BorderlessEntry();
            formGrid.Children.Add(this.CreateEntryRow(2, "NewPickup_ContactpersonEntry", this.ContactpersonEntry, "ContactPerson", colorConverter));

            this.PhoneEntry = new BorderlessEntry { Keyboard = Keyboard.Telephone };
            formGrid.Children.Add(this.CreateEntryRow(3, "NewPickupPage_PhoneEntry", this.PhoneEntry, "Phone", colorConverter));

            this.NumberOfAWBsEntry = new BorderlessEntry { Keyboard = Keyboard.Numeric };
            formGrid.Children.Add(this.CreateEntryRow(4, "NewPickupPage_NumberOfAWBs", this.NumberOfAWBsEntry, "NumberOfAWBs", colorConverter));

            this.NotesEntry = new BorderlessEntry();
            formGrid.Children.Add(this.CreateEntryRow(5, "NewPickupPage_Notes", this.NotesEntry, "Notes", colorConverter));

            // Pickup date
            var dateLabel = new Label
            {
                Text = Translate("NewPickupPage_PickupDate"),
                Style = this.FindResource<Style>("LabelStyle")
            };
            var datePicker = new DatePicker { TextColor = Color.White };
            datePicker.SetBinding(DatePicker.DateProperty, new Binding("PickupDate"));
            var dateLayout = new StackLayout();
            dateLayout.Children.Add(dateLabel);
            dateLayout.Children.Add(datePicker);
            Grid.SetRow(dateLayout, 6);
            formGrid.Children.Add(dateLayout);

            // Pickup time
            var timeLabel = new Label
            {
                Text = Translate("NewPickupPage_PickupTime"),
                Style = this.FindResource<Style>("LabelStyle")
            };
            var timePicker = new TimePicker { TextColor = Color.White };
            timePicker.SetBinding(TimePicker.TimeProperty, new Binding("PickupTime", BindingMode.TwoWay));
            var timeLayout = new StackLayout();
            timeLayout.Children.Add(timeLabel);
            timeLayout.Children.Add(timePicker);
            Grid.SetRow(timeLayout, 7);
            formGrid.Children.Add(timeLayout);

            // Status message and submit button
            this.lblRequiredData = new Label
            {
                FontFamily = this.FindResource<string>("Montserrat-Medium"),
                HorizontalTextAlignment = TextAlignment.Center
            };
            this.lblRequiredData.Style = this.FindResource<Style>("LabelStyle");
            this.lblRequiredData.SetBinding(Label.TextProperty, new Binding("StatusMsg"));

            this.cmdRegister = new SfButton();
            this.cmdRegister.SetBinding(SfButton.CommandProperty, new Binding("SavePickupCommand"));
            this.cmdRegister.SetValue(SfBorder.CornerRadiusProperty, new Thickness(20));
            this.cmdRegister.FontFamily = this.FindResource<string>("Montserrat-SemiBold");
            this.cmdRegister.Style = this.FindResource<Style>("SfButtonStyle");
            this.cmdRegister.Text = Translate("SignUpPage_cmdRegister");

            var submitLayout = new StackLayout();
            submitLayout.Children.Add(this.lblRequiredData);
            submitLayout.Children.Add(this.cmdRegister);
            Grid.SetRow(submitLayout, 8);
            formGrid.Children.Add(submitLayout);

            var formLayout = new StackLayout
            {
                Margin = GetFormMargin(isLandscape),
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = Device.RuntimePlatform == Device.UWP ? 350 : -1
            };
            formLayout.Children.Add(formGrid);

            var scrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = new OnIdiom<LayoutOptions>
                {
                    Default = LayoutOptions.CenterAndExpand,
                    Phone = LayoutOptions.FillAndExpand
                },
                Content = formLayout
            };

            var gradientView = new SfGradientView
            {
                Style = this.FindResource<Style>("SfGradientViewStyle")
            };

            var rootGrid = new Grid();
            rootGrid.Children.Add(gradientView);
            rootGrid.Children.Add(scrollView);

            this.Content = rootGrid;
        }

        private StackLayout CreateEntryRow(int row, string labelKey, BorderlessEntry entry, string path, IValueConverter colorConverter)
        {
            var label = new Label
            {
                Text = Translate(labelKey),
                Style = this.FindResource<Style>("LabelStyle")
            };

            var border = new SfBorder();
            // The binding source is the entry itself, not the view model, so the border color
            // follows the entry's IsFocused through the converter with parameter "0".
            border.SetBinding(SfBorder.BorderColorProperty, new Binding("IsFocused", converter: colorConverter, converterParameter: "0", source: entry));
            border.Style = this.FindResource<Style>("SfBorderStyle");

            entry.Style = this.FindResource<Style>("EntryStyle");
            entry.SetBinding(Entry.TextProperty, new Binding(path));
            border.Content = entry;

            var layout = new StackLayout();
            layout.Children.Add(label);
            layout.Children.Add(border);
            Grid.SetRow(layout, row);
            return layout;
        }

        /// <summary>
        /// For example, a phone in landscape gets 150 horizontal and 32 vertical margin;
        /// unrecognized idioms get a zero margin.
        /// </summary>
        private static Thickness GetFormMargin(bool isLandscape)
        {
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    return isLandscape ? new Thickness(150, 32) : new Thickness(20, 32);
                case TargetIdiom.Tablet:
                    return isLandscape ? new Thickness(300, 50) : new Thickness(200, 50);
                case TargetIdiom.Desktop:
                    return new Thickness(30);
                default:
                    return default(Thickness);
            }
        }

        private static string Translate(string key)
        {
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        /// <summary>
        /// Page resources are searched before application resources; a missing key yields
        /// default(T), and a value of another type throws on the cast.
        /// </summary>
        private T FindResource<T>(string key)
        {
            object value;
            if (this.Resources.TryGetValue(key, out value))
            {
                return (T)value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return (T)value;
            }

            return default(T);
        }
    }
}

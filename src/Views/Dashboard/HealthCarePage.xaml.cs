/*
 * Builds a dashboard page entirely in code. A navigation drawer holds the main content: a title
 * bar with notification, refresh and menu buttons, a two-column list of gradient cards with small
 * charts, and a tracking entry with its button. The drawer side holds a profile header plus pickup
 * and logout buttons. InitializeComponent creates every control and sets a temporary view model,
 * which the constructor then replaces. Most bindings use the page as source with "BindingContext."
 * paths, so they follow whichever view model is current.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using TelriNor.ViewModels.Dashboard;
using Xamarin.CommunityToolkit.Extensions;
using TelriNor.Behaviors;
using TelriNor.Controls;
using TelriNor.Helpers;
using TelriNor.Models;
using Xamarin.Essentials;
using System.Text.RegularExpressions;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.TextInputLayout;
using Syncfusion.SfChart.XForms;
using Syncfusion.XForms.Cards;
using Syncfusion.XForms.Graphics;

namespace TelriNor.Views.Dashboard
{
    [Preserve(AllMembers = true)]
    public partial class HealthCarePage : ContentPage
    {
        #region Fields

        private HealthCareViewModel viewModel;
        static bool drawerStatus = false;
        Regex rx = new Regex(@"^[a-zA-Z0-9\s]+$");

        private HealthCarePage healthCarePage;
        private SfNavigationDrawer navigationDrawer;
        private Grid mainContentView;
        private StackLayout rootLayout;
        private Entry txtAwbNo;

        #endregion

        #region Constructor

        public HealthCarePage()
        {
            InitializeComponent();
            // This replaces the view model set inside InitializeComponent; the new one receives
            // the page's Navigation. Bindings sourced from the page pick it up once BindingContext
            // is reassigned below.
            this.viewModel = new HealthCareViewModel(Navigation);
            if (Device.RuntimePlatform == Device.Android)
            {
                // txtAwbNo only exists after InitializeComponent, so these calls must stay below
                // it. Android gets a 1 unfocused and 2 focused outline; other platforms get 0.7
                // and 1.2.
                SfTextInputLayout.SetStrokeThickness(txtAwbNo, 1);
                SfTextInputLayout.SetFocusedStrokeThickness(txtAwbNo, 2);
            }
            else
            {
                SfTextInputLayout.SetStrokeThickness(txtAwbNo, 0.7);
                SfTextInputLayout.SetFocusedStrokeThickness(txtAwbNo, 1.2);
            }
            this.BindingContext = viewModel;
            navigationDrawer.IsOpen = false;
            // Drawer buttons bind their commands without an explicit source, so they resolve
            // against this context.
            navigationDrawer.BindingContext = viewModel;
        }

        #endregion

        #region Layout

        /// <summary>
        /// Merged styles are loaded before anything else because later GetStaticResource calls read
        /// them; looked up earlier, only application resources would be found.
        /// </summary>
        private void InitializeComponent()
        {
            healthCarePage = this;

            var styles = new ResourceDictionary();
            styles.SetAndLoadSource(new Uri("Styles.xaml;assembly=TelriNor", UriKind.RelativeOrAbsolute), "Views/Dashboard/Styles.xaml", typeof(HealthCarePage).Assembly, null);
            Resources = new ResourceDictionary();
            Resources.MergedDictionaries.Add(styles);

            SetBinding(FlowDirectionProperty, new Binding("PageDirection"));
            NavigationPage.SetHasNavigationBar(this, false);
            Style = (Style)GetStaticResource("ContentPageStyle");
            BindingContext = new HealthCareViewModel();

            navigationDrawer = new SfNavigationDrawer();
            navigationDrawer.SetBinding(SfNavigationDrawer.IsOpenProperty, new Binding("BindingContext.IsNavigationOpened", source: this));

            // Main content
            mainContentView = new Grid { BackgroundColor = Color.White };
            mainContentView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainContentView.RowDefinitions.Add(new RowDefinition());

            rootLayout = new StackLayout { Spacing = 0 };
            Grid.SetRow(rootLayout, 0);

            var titleView = new TitleView();
            titleView.SetBinding(TitleView.TitleProperty, new Binding("BindingContext.WelcomeUsername", source: this));
            titleView.FontFamily = (string)GetStaticResource("Montserrat-Medium");
            titleView.SetValue(TitleView.FontSizeProperty, 16d);

            var leadingGrid = new Grid();
            leadingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            leadingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var notificationButton = new SfButton
            {
                CornerRadius = new Thickness(4),
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)GetStaticResource("IconButtonStyle"),
                FontFamily = (string)GetStaticResource("Dispatch2ClientsFont")
            };
            Grid.SetColumn(notificationButton, 0);
            notificationButton.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.NotificationCommand", source: this));
            notificationButton.SetBinding(SfButton.TextColorProperty, new Binding("BindingContext.NotificationColor", source: this));
            notificationButton.SetBinding(SfButton.TextProperty, new Binding("BindingContext.NotificationText", source: this));
            leadingGrid.Children.Add(notificationButton);

            var refreshButton = new SfButton
            {
                CornerRadius = new Thickness(4),
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)GetStaticResource("IconButtonStyle"),
                FontFamily = (string)GetStaticResource("Dispatch2ClientsFont"),
                Text = "\uE823"
            };
            Grid.SetColumn(refreshButton, 1);
            refreshButton.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.RefreshCommand", source: this));
            leadingGrid.Children.Add(refreshButton);

            titleView.SetValue(TitleView.LeadingViewProperty, leadingGrid);

            var menuButton = new SfButton
            {
                CornerRadius = new Thickness(4),
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)GetStaticResource("IconButtonStyle"),
                Text = (string)GetStaticResource("Menu")
            };
            menuButton.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.MenuCommand", source: this));
            titleView.SetValue(TitleView.TrailingViewProperty, menuButton);

            rootLayout.Children.Add(titleView);
            mainContentView.Children.Add(rootLayout);

            var contentLayout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0),
                Padding = new Thickness(8)
            };
            Grid.SetRow(contentLayout, 1);

            var cardListView = new SfListView
            {
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                AutoFitMode = AutoFitMode.Height,
                ItemSpacing = new Thickness(8),
                ItemTemplate = new DataTemplate(LoadDataTemplate),
                LayoutManager = new GridLayout { SpanCount = 2 }
            };
            cardListView.SetBinding(SfListView.ItemsSourceProperty, new Binding("CardItems"));
            var tapBehavior = new SfListViewTapBehavior();
            tapBehavior.SetBinding(SfListViewTapBehavior.CommandProperty, new Binding("BindingContext.CategorySelectedCommand", source: this));
            cardListView.Behaviors.Add(tapBehavior);
            cardListView.Behaviors.Add(new SfListViewExtendHeightBehavior());
            contentLayout.Children.Add(cardListView);

            var trackGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            trackGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            trackGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70, GridUnitType.Star) });
            trackGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });

            var awbNoLayout = new SfTextInputLayout
            {
                ContainerType = ContainerType.Outlined,
                Hint = (string)new TranslateExtension { Text = "HealthCarePage_txtAwbNo" }.ProvideValue(null),
                IsHintAlwaysFloated = false,
                OutlineCornerRadius = 10
            };
            Grid.SetRow(awbNoLayout, 0);
            Grid.SetColumn(awbNoLayout, 0);
            txtAwbNo = new Entry();
            txtAwbNo.SetBinding(Entry.TextProperty, new Binding("AwbNo"));
            awbNoLayout.InputView = txtAwbNo;
            trackGrid.Children.Add(awbNoLayout);

            var trackButton = CreateDrawerStyleButton("\uE706", "DispatchClientsFont", "HealthCarePage_Track", "TrackClickedCommand");
            Grid.SetRow(trackButton, 0);
            Grid.SetColumn(trackButton, 1);
            trackGrid.Children.Add(trackButton);

            contentLayout.Children.Add(trackGrid);
            mainContentView.Children.Add(contentLayout);

            navigationDrawer.ContentView = mainContentView;

            // Drawer header
            var headerGrid = new Grid { BackgroundColor = Color.FromHex("#1AA1D6") };
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(120) });
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

            var profileImageSource = new UriImageSource
            {
                CacheValidity = TimeSpan.FromDays(14),
                CachingEnabled = true
            };
            profileImageSource.SetBinding(UriImageSource.UriProperty, new Binding("BindingContext.ProfileImage", source: this));
            var profileImage = new Image
            {
                HeightRequest = 110,
                Margin = new Thickness(0, 10, 0, 0),
                BackgroundColor = Color.FromHex("#1AA1D6"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Source = profileImageSource
            };
            headerGrid.Children.Add(profileImage);

            var userNameLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = 20,
                TextColor = Color.White
            };
            userNameLabel.SetBinding(Label.TextProperty, new Binding("BindingContext.WelcomeUsername", source: this));
            Grid.SetRow(userNameLabel, 1);
            headerGrid.Children.Add(userNameLabel);

            navigationDrawer.DrawerHeaderView = headerGrid;

            // Drawer content
            var drawerGrid = new Grid();
            for (int i = 0; i < 6; i++)
            {
                drawerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            var pickupButton = CreateDrawerStyleButton("\uE804", "Dispatch2ClientsFont", "Main_SchedulePickup", "NewPickupClickedCommand");
            Grid.SetRow(pickupButton, 0);
            drawerGrid.Children.Add(pickupButton);

            var logoutButton = CreateDrawerStyleButton("\uE819", "Dispatch2ClientsFont", "HealthCarePage_Logout", "LogoutCommand");
            Grid.SetRow(logoutButton, 1);
            drawerGrid.Children.Add(logoutButton);

            navigationDrawer.DrawerContentView = drawerGrid;

            Content = navigationDrawer;
        }

        /// <summary>
        /// Builds a rounded button showing an icon label beside a translated text label. The
        /// command path is resolved against the button's inherited BindingContext; for the track
        /// button that is the page's view model. The background uses a dynamic resource, so it
        /// updates when that resource changes.
        /// </summary>
        private SfButton CreateDrawerStyleButton(string icon, string iconFontKey, string textKey, string commandPath)
        {
            var button = new SfButton
            {
                Margin = new Thickness(0, 16, 0, 16),
                CornerRadius = new Thickness(20),
                HeightRequest = 40
            };
            button.SetBinding(SfButton.CommandProperty, new Binding(commandPath));
            button.SetDynamicResource(SfButton.BackgroundColorProperty, "FacebookBlue");

            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };
            layout.Children.Add(new Label
            {
                FontFamily = (string)GetStaticResource(iconFontKey),
                FontSize = 22,
                Text = icon,
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center
            });
            layout.Children.Add(new Label
            {
                FontFamily = (string)GetStaticResource("Montserrat-Medium"),
                FontSize = 22,
                Text = (string)new TranslateExtension { Text = textKey }.ProvideValue(null),
                TextColor = Color.White
            });
            button.Content = layout;
            return button;
        }

        /// <summary>
        /// Searches page resources, including the merged Styles.xaml, then application resources,
        /// returning null when neither has the key. Callers cast the result directly, so a missing
        /// key leaves the property null rather than throwing.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        #endregion

        /// <summary>
        /// Called by the list's DataTemplate to build one card per item; every binding here is
        /// relative to that item. Gradient colors come from BackgroundGradientStart and
        /// BackgroundGradientEnd, the text from Category and CategoryValue, and the series from
        /// ChartData.
        /// </summary>
        private static object LoadDataTemplate()
        {
            var card = new SfCardView
            {
                CornerRadius = new Thickness(8)
            };

            var grid = new Grid();

            var startStop = new SfGradientStop { Offset = 0 };
            startStop.SetBinding(SfGradientStop.ColorProperty, "BackgroundGradientStart");
            var endStop = new SfGradientStop { Offset = 1 };
            endStop.SetBinding(SfGradientStop.ColorProperty, "BackgroundGradientEnd");

            var brush = new SfLinearGradientBrush();
            brush.GradientStops.Add(startStop);
            brush.GradientStops.Add(endStop);

            grid.Children.Add(new SfGradientView { BackgroundBrush = brush });

            var content = new StackLayout
            {
                Margin = new Thickness(15),
                Spacing = 5
            };

            content.Children.Add(CreateCardLabel(12, "Category"));
            content.Children.Add(CreateCardLabel(24, "CategoryValue"));

            // Both axes and their grid lines are hidden, so only the line itself shows. The height
            // is 44 on phones and 80 on other idioms.
            var chart = new SfChart
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 11, 0, 0),
                HeightRequest = Device.Idiom == TargetIdiom.Phone ? 44 : 80,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                PrimaryAxis = new DateTimeAxis
                {
                    ShowMajorGridLines = false,
                    RangePadding = DateTimeRangePadding.None,
                    IsVisible = false
                },
                SecondaryAxis = new NumericalAxis
                {
                    ShowMajorGridLines = false,
                    IsVisible = false
                }
            };

            var series = new SplineSeries
            {
                StrokeWidth = 2,
                XBindingPath = "XValue",
                YBindingPath = "YValue"
            };
            series.SetBinding(ChartSeries.ItemsSourceProperty, new Binding("ChartData", BindingMode.TwoWay));
            series.SetDynamicResource(ChartSeries.ColorProperty, "Gray-White");
            chart.Series.Add(series);

            content.Children.Add(chart);
            grid.Children.Add(content);
            card.Content = grid;

            return card;
        }

        /// <summary>
        /// Makes a bound card label in the Montserrat-SemiBold font when the application defines
        /// it. On Android the line height is 1.25; elsewhere it is -1, the Label default.
        /// </summary>
        private static Label CreateCardLabel(double fontSize, string textPath)
        {
            var label = new Label
            {
                LineHeight = Device.RuntimePlatform == Device.Android ? 1.25 : -1,
                FontSize = fontSize
            };
            label.SetDynamicResource(Label.TextColorProperty, "Gray-White");

            if (Application.Current != null && Application.Current.Resources.TryGetValue("Montserrat-SemiBold", out var font))
            {
                // An OnPlatform<string> converts to the value for the running platform; a plain
                // string is used as is.
                label.FontFamily = font is OnPlatform<string> platformFont ? (string)platformFont : font as string;
            }

            label.SetBinding(Label.TextProperty, textPath);
            return label;
        }
    }
}

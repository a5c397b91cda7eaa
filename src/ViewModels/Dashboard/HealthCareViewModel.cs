/*
 * Builds the dashboard's cards from the logged-in user's stored shipment summary and turns each
 * button on the page into a command. Refresh fetches a new summary, replaces the local database's
 * summary, payment and returned-reason rows, and rebuilds the cards. Tapping a shipment card opens
 * the list for its type, while money cards do nothing. Tracking looks up the AWB number and opens
 * the tracking page. The bell clears the notification flag before opening the notifications, and
 * logout replaces the whole page with the login page once the server call succeeds.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using TelriNor.Models;
using TelriNor.Resources;
using TelriNor.Shared;
using TelriNor.ViewModels.ShipmentsDetails;
using TelriNor.Views.Forms;
using TelriNor.Views.ShipmentsDetails;
using TelriNor.Views.Tracking;
using Xamarin.Forms;

namespace TelriNor.ViewModels.Dashboard
{
    /// <summary>
    /// Dashboard: the stored shipment summary as cards, the tracking box, the notification bell
    /// and the drawer's pickup and log-out buttons.
    /// </summary>
    public class HealthCareViewModel : BaseViewModel
    {
        private ObservableCollection<DashboardCard> cardItems;
        private string awbNo;
        private bool isNavigationOpened;

        public HealthCareViewModel()
        {
            CardItems = CreateCards(CurUserData.ShimpmentsSummary);
            // The bell's colour binding re-reads NotificationColor each time Main raises
            // HasNotificationsChanged.
            Main.HasNotificationsChanged += (s, e) => NotifyPropertyChanged(nameof(NotificationColor));
            RefreshCommand = new Command(RefreshClicked);
            CategorySelectedCommand = new Command(CategorySelected);
            TrackClickedCommand = new Command(TrackClicked);
            NotificationCommand = new Command(NotificationClicked);
            MenuCommand = new Command(MenuClicked);
            NewPickupClickedCommand = new Command(NewPickupClicked);
            LogoutCommand = new Command(LogoutClicked);
        }

        /// <summary>
        /// The navigation argument is not kept. Every command navigates through
        /// Application.Current.MainPage instead.
        /// </summary>
        public HealthCareViewModel(INavigation navigation) : this()
        {
        }

        public string WelcomeUsername => CurUserData.UserInfo?.DisplayName;
        /// <summary>
        /// A null LogoUrl gives a null image rather than passing null to the Uri constructor.
        /// </summary>
        public Uri ProfileImage => Main.LogoUrl == null ? null : new Uri(Main.LogoUrl);
        // The bell glyph of the icon font; its colour tells whether notifications are waiting.
        public string NotificationText => "\uE80E";
        public Color NotificationColor => Main.HasNotifications ? Color.Red : Color.Gray;
        /// <summary>
        /// The setter always raises the change, and refresh assigns a whole new collection, so the
        /// view rebinds to the new cards.
        /// </summary>
        public ObservableCollection<DashboardCard> CardItems { get => cardItems; set { cardItems = value; NotifyPropertyChanged(nameof(CardItems)); } }
        public string AwbNo { get => awbNo; set { awbNo = value; NotifyPropertyChanged(nameof(AwbNo)); } }
        public bool IsNavigationOpened { get => isNavigationOpened; set { isNavigationOpened = value; NotifyPropertyChanged(nameof(IsNavigationOpened)); } }
        public Command RefreshCommand { get; set; }
        public Command CategorySelectedCommand { get; set; }
        public Command TrackClickedCommand { get; set; }
        public Command NotificationCommand { get; set; }
        public Command MenuCommand { get; set; }
        public Command NewPickupClickedCommand { get; set; }
        public Command LogoutCommand { get; set; }

        static ObservableCollection<DashboardCard> CreateCards(ShimpmentsSummary summary)
        {
            // A missing section is replaced by a new instance, so all nine cards are still built
            // and show that instance's values.
            var m = summary.MainSummary ?? new MainSummary();
            var p = summary.Payments ?? new PaymentData();
            // The four shipment cards use the blue pair and the five money cards use the green
            // pair.
            Color blue = Color.FromHex("#1AA1D6"), darkBlue = Color.FromHex("#0C5B8A");
            Color green = Color.FromHex("#2EB872"), darkGreen = Color.FromHex("#1B6B43");
            return new ObservableCollection<DashboardCard>
            {
                Card(AppResources.HealthCarePage_AllShipments, m.AllShimpments, blue, darkBlue, MyAddressViewModel.ShipmentTypes.All),
                Card(AppResources.HealthCarePage_Delivered, m.Delivered, blue, darkBlue, MyAddressViewModel.ShipmentTypes.Delivered),
                Card(AppResources.HealthCarePage_Returned, m.Returned, blue, darkBlue, MyAddressViewModel.ShipmentTypes.Returned),
                Card(AppResources.HealthCarePage_Processing, m.Processing, blue, darkBlue, MyAddressViewModel.ShipmentTypes.Processing),
                Card(AppResources.HealthCarePage_PaymentsTotalValue, p.TotalValue, green, darkGreen, null),
                Card(AppResources.HealthCarePage_PaidValue, p.PaidValue, green, darkGreen, null),
                Card(AppResources.HealthCarePage_Balance, p.Balance, green, darkGreen, null),
                Card(AppResources.HealthCarePage_PaidShipments, p.PaidShipments, green, darkGreen, null),
                Card(AppResources.HealthCarePage_UnPaidShipments, p.UnPaidShipments, green, darkGreen, null),
            };
        }

        static DashboardCard Card(string category, object value, Color start, Color end, MyAddressViewModel.ShipmentTypes? type)
        {
            // A null type marks a card that navigates nowhere; CategorySelected checks for it.
            return new DashboardCard { Category = category, CategoryValue = value.ToString(), BackgroundGradientStart = start, BackgroundGradientEnd = end, ShipmentType = type };
        }

        void RefreshClicked(object obj)
        {
            // DoRefresh is started but not awaited, so the command returns at once.
            DoRefresh();
        }

        async Task DoRefresh()
        {
            // A failed call returns null and leaves the stored summary and the cards as they are.
            var summary = await Main.V5GetShipmentsSummary();
            if (summary == null) return;

            // The in-memory summary is updated first. Each table is then cleared right before its
            // insert, so the stored MainSummary and PaymentData rows and the returned reasons are
            // all replaced by the new ones.
            CurUserData.ShimpmentsSummary = summary;
            Main.DB.DeleteAll<MainSummary>();
            Main.DB.Insert(summary.MainSummary);
            Main.DB.DeleteAll<PaymentData>();
            Main.DB.Insert(summary.Payments);
            Main.DB.DeleteAll<ReturnedReason>();
            Main.DB.InsertAll(summary.ReturnedReasons);
            // The cards are rebuilt last, from the summary just saved.
            CardItems = CreateCards(summary);
        }

        void CategorySelected(object obj)
        {
            var card = (DashboardCard)obj;
            // Money cards carry a null ShipmentType, so tapping them does nothing.
            if (card.ShipmentType != null)
                Application.Current.MainPage.Navigation.PushModalAsync(new MyAddressPage(card.ShipmentType.Value));
        }

        void TrackClicked(object obj)
        {
            DoTrack();
        }

        async Task DoTrack()
        {
            // If the call returns true, the tracking page opens. If it returns false, the general
            // error toast shows and the dashboard stays.
            if (await Main.GetShipmentDetailsAPI(AwbNo))
                await Application.Current.MainPage.Navigation.PushModalAsync(new ProductDeliveryTrackingPage());
            else
                Main.ShowToast(AppResources.General_Error);
        }

        void NotificationClicked(object obj)
        {
            // The page shows the waiting notifications, so the bell goes back to its plain colour.
            Main.HasNotifications = false;
            Application.Current.MainPage.Navigation.PushModalAsync(new NotificationPage());
        }

        void MenuClicked(object obj)
        {
            // The menu button opens the drawer when it is closed and closes it when it is open.
            IsNavigationOpened = !IsNavigationOpened;
        }

        void NewPickupClicked(object obj)
        {
            // The drawer is closed first, so it is shut when the user comes back from the pickup
            // page.
            IsNavigationOpened = false;
            Application.Current.MainPage.Navigation.PushModalAsync(new NewPickupPage());
        }

        void LogoutClicked(object obj)
        {
            DoLogout();
        }

        async Task DoLogout()
        {
            // On success the main page is replaced rather than pushed, leaving no back step to the
            // dashboard.
            if (await Main.LogoutAPI())
                Application.Current.MainPage = new LoginPage();
            else
                Main.ShowToast(AppResources.General_Error);
        }
    }
}

/*
 * Checks the dashboard reached through Phone.LoggedIn: its summary cards, refresh, the shipment
 * lists behind the cards, the tracking box, the notification bell and the drawer's logout. The
 * expected numbers come from the API server's data for the demo user. Several tests look past the
 * screen into Main.DB and Main.UserData to check what was stored. Phone.Shows matches whole screen
 * lines exactly, so a changed caption or separator breaks these checks.
 */
using System.Linq;
using Syncfusion.XForms.Buttons;
using TelriNor.Models;
using TelriNor.Shared;
using Xamarin.Forms;
using Xunit;

namespace TelriNor.Tests
{
    public class DashboardTests
    {
        /// <summary>
        /// Each card renders as one row line, with title and value joined by " | ". The numbers
        /// agree with each other: Total Shipments 9 is Delivered 4 plus Returned 2 plus Processing
        /// 3, and Total 170 is Paid Value 95 plus Balance 75.
        /// </summary>
        static readonly string[] Cards =
        {
            "row: Total Shipments | 9", "row: Delivered | 4", "row: Returned | 2", "row: Processing | 3", "row: Total | 170",
            "row: Paid Value | 95", "row: Balance | 75", "row: Paid Shipments | 2", "row: Unpaid Shipments | 2",
        };

        [Fact]
        public void TheDashboardShowsTheUserAndTheStoredSummary()
        {
            using var phone = Phone.LoggedIn();
            Assert.True(phone.Shows("label: Demo Trading"));
            Assert.All(Cards, card => Assert.True(phone.Shows(card), card));

            // The {U+E730} glyph opens the drawer, which must show the client logo from
            // ClientImages/25.
            phone.Run("tap {U+E730}");
            Assert.True(phone.Shows("image: " + phone.Server.ClientListUrl + "ClientImages/25/logo.png"));
        }

        [Fact]
        public void RefreshStoresTheServersSummaryAndAFailedOneKeepsTheOld()
        {
            using var phone = Phone.LoggedIn();
            // The stored summary is replaced by a copy claiming 1 shipment. After a restart the
            // dashboard must show this database row rather than the server's value.
            var stale = Main.DB.Table<MainSummary>().Single();
            stale.AllShimpments = 1;
            Main.DB.DeleteAll<MainSummary>();
            Main.DB.Insert(stale);
            phone.Restart();
            Assert.True(phone.Shows("row: Total Shipments | 1"));

            // The {U+E823} glyph refreshes. The server's 9 must reach the screen, the database row
            // and Main.UserData alike.
            phone.Run("tap {U+E823}");
            Assert.True(phone.Shows("row: Total Shipments | 9"));
            Assert.Equal(9, Main.DB.Table<MainSummary>().Single().AllShimpments);
            Assert.Equal(9, Main.UserData.ShimpmentsSummary.MainSummary.AllShimpments);

            // The second round sets the row to 1 again, restarts, then disposes the server so the
            // refresh fails. The old value must stay both on screen and in the database.
            Main.DB.Execute("update MainSummary set AllShimpments = 1");
            phone.Restart();
            phone.Server.Dispose();
            phone.Run("tap {U+E823}");
            Assert.True(phone.Shows("row: Total Shipments | 1"));
            Assert.Equal(1, Main.DB.Table<MainSummary>().Single().AllShimpments);
        }

        [Fact]
        public void ShipmentCardsOpenTheirListAndMoneyCardsNothing()
        {
            using var phone = Phone.LoggedIn();
            phone.Run("tap Delivered");
            Assert.Equal("MyAddressPage", phone.Page);
            // Rows extracts the shipment numbers from the opened list.
            Assert.Equal(new[] { "2510004", "2510005" }, Rows(phone));

            phone.Run("back", "tap Returned");
            Assert.Equal(new[] { "2510008" }, Rows(phone));
            // A money card such as Balance opens nothing, so the dashboard stays.
            phone.Run("back", "tap Balance");
            Assert.Equal("HealthCarePage", phone.Page);
        }

        /// <summary>
        /// Keeps screen lines that start with "row: 25" and takes seven characters after the
        /// five-character "row: " prefix. For example, "row: 2510004 | ..." gives 2510004. This
        /// relies on shipment numbers being seven characters long.
        /// </summary>
        internal static string[] Rows(Phone phone) =>
            phone.Screen.Split('\n').Where(l => l.StartsWith("row: 25")).Select(l => l.Substring(5, 7)).ToArray();

        [Fact]
        public void TheTrackingBoxOpensAShipmentAndRefusesAnUnknownOne()
        {
            using var phone = Phone.LoggedIn();
            // An unknown waybill keeps the dashboard and ends in a General_Error toast, read as
            // the host's last event.
            phone.Run("type txtAwbNo 9999999", "tap TRACK");
            Assert.Equal("HealthCarePage", phone.Page);
            Assert.Equal("toast: " + Phone.Text("General_Error"), phone.Host.Events.Last());

            phone.Run("type txtAwbNo 2510002", "tap TRACK");
            Assert.Equal("ProductDeliveryTrackingPage", phone.Page);
            Assert.True(phone.Shows("label: 2510002"));
        }

        [Fact]
        public void TheBellFollowsWaitingNotificationsAndOpensThem()
        {
            using var phone = Phone.LoggedIn();
            // The host has no command for reading colours, so the bell is taken as the page's
            // first SfButton.
            var bell = phone.Find<SfButton>();
            Assert.Equal(Color.Gray, bell.TextColor);

            // The push command carries a title and a body separated by "|", and the push must turn
            // the bell red.
            phone.Run("push Parcel|On its way");
            Assert.Equal(Color.Red, bell.TextColor);

            phone.Run("tap {U+E80E}");
            Assert.Equal("NotificationPage", phone.Page);
        }

        [Fact]
        public void TheDrawerOpensAndLogsOutUnlessTheServerRefuses()
        {
            using var phone = Phone.LoggedIn();
            // The logout item is matched by its English caption, since Phone.LoggedIn picked
            // English.
            var logOut = "tap " + Phone.Text("HealthCarePage_Logout");
            phone.Run("tap {U+E730}");
            Assert.Contains(Phone.Text("HealthCarePage_Logout"), phone.Screen);
            phone.Run("tap {U+E730}");
            Assert.DoesNotContain(Phone.Text("HealthCarePage_Logout"), phone.Screen);

            // When the server accepts, logout must clear the server's session tokens, the local
            // Session and UserInfo tables and Main.UserData.Session, and then return to the login
            // page.
            phone.Run("tap {U+E730}", logOut);
            Assert.Equal("LoginPage", phone.Page);
            Assert.Empty(phone.Server.ActiveSessionTokens);
            Assert.Empty(Main.DB.Table<Session>());
            Assert.Empty(Main.DB.Table<UserInfo>());
            Assert.Null(Main.UserData.Session);

            phone.Run("type UsernameEntry demo", "type PasswordEntry demo1234", "tap btnLogin");
            // Ending the session on the server first makes the server refuse the logout. The app
            // must then keep the dashboard and its stored session.
            phone.EndSessionOnServer();
            phone.Run("tap {U+E730}", logOut);
            Assert.Equal("HealthCarePage", phone.Page);
            Assert.Single(Main.DB.Table<Session>());
            Assert.NotNull(Main.UserData.Session);
        }
    }
}

/*
 * Tests the notification page, opened from the dashboard's {U+E80E} glyph, and how pushes and
 * token refreshes are handled with and without a logged-in user. Rows and buttons are counted in
 * the screen text, and dial and toast results are read from the host's event list. Dismissals and
 * push tokens are checked against the server's records.
 */
using System.Linq;
using TelriNor.Shared;
using Xunit;

namespace TelriNor.Tests
{
    public class NotificationTests
    {
        static Phone AtNotifications()
        {
            var phone = Phone.LoggedIn();
            phone.Run("tap {U+E80E}");
            Assert.Equal("NotificationPage", phone.Page);
            return phone;
        }

        [Fact]
        public void ThePageListsTheActiveNotifications()
        {
            using var phone = AtNotifications();
            // Two active notifications are expected for the demo user. Each renders as one row
            // whose fields are joined by " | ", with a glyph before each detail value.
            var rows = phone.Screen.Split('\n').Where(l => l.StartsWith("row: ")).ToArray();
            Assert.Equal(2, rows.Length);
            Assert.Equal("row: Out for delivery | Shipment 2510001 is on its way to Lina Khoury. | {U+E808} | Lina Khoury | {U+E811} | +962 79 200 1001 | {U+E812} | 2510001 | {U+E807} | Out for delivery | {U+E816} | 35.5", rows[0]);
            Assert.EndsWith("| 20 | {U+E818} | Consignee absent | {U+E817} | Hala Aziz", rows[1]);
            Assert.Equal(2, phone.Screen.Split('\n').Count(l => l == "button btnDismiss: DISMISS"));
            Assert.Equal(2, phone.Screen.Split('\n').Count(l => l == "button btnCallClient: CALL CLIENT"));
            // Both rows offer a call-client button, but only one offers a call-runner button.
            Assert.Single(phone.Screen.Split('\n').Where(l => l == "button btnCallRunner: CALL RUNNER"));
        }

        [Fact]
        public void TheButtonsCallAndDismiss()
        {
            using var phone = AtNotifications();
            // The dial event carries the number shown in the first row, with its leading plus
            // turned into 00 and its spaces dropped.
            phone.Run("tap btnCallClient");
            Assert.Equal("dial: 00962792001001", phone.Host.Events.Last());
            phone.Run("tap btnCallRunner");
            Assert.Equal("dial: 00962783000501", phone.Host.Events.Last());

            // Dismissing must send the first row's serial, 1, to the server, show a toast and
            // remove the row.
            phone.Run("tap btnDismiss");
            Assert.Equal(new[] { 1 }, phone.Server.DismissedSerials);
            Assert.Equal("toast: " + Phone.Text("NotificationPage_Dismissed"), phone.Host.Events.Last());
            Assert.Single(phone.Screen.Split('\n').Where(l => l.StartsWith("row: ")));

            // With the server gone the dismiss fails, and the remaining row must stay.
            phone.Server.Dispose();
            phone.Run("tap btnDismiss");
            Assert.Single(phone.Screen.Split('\n').Where(l => l.StartsWith("row: Delivered to a neighbour")));
        }

        [Fact]
        public void APushSetsTheBellAndToastsOnlyWithASession()
        {
            using var phone = new Phone();
            // Without a session a push still sets Main.HasNotifications but shows no toast. With a
            // session, the toast joins the title and body with a newline.
            phone.Run("push Parcel|Arrived");
            Assert.True(Main.HasNotifications);
            Assert.DoesNotContain("toast: Parcel\nArrived", phone.Host.Events);

            phone.LogIn();
            // The flag is cleared by hand so the second push is seen to set it again.
            Main.HasNotifications = false;
            phone.Run("push Parcel|Arrived");
            Assert.True(Main.HasNotifications);
            Assert.Contains("toast: Parcel\nArrived", phone.Host.Events);
        }

        [Fact]
        public void ANewTokenReachesTheServerOnlyForALoggedInUser()
        {
            using var phone = new Phone();
            // A token that arrives before login is kept but not sent. Login sends it for user 101,
            // and a later token replaces it on the server.
            phone.Run("token tok-1");
            Assert.Empty(phone.Server.FcmTokens);

            phone.LogIn();
            Assert.Equal("tok-1", phone.Server.FcmTokens[101]);
            phone.Run("token tok-2");
            Assert.Equal("tok-2", phone.Server.FcmTokens[101]);
        }
    }
}

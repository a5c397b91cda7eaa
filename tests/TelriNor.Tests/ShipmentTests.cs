/*
 * Drives a logged-in simulated phone through the shipment lists, the search filter, swipe-to-track
 * and the tracking page, checking rows, labels, page names and host events after each scripted
 * command. Each test builds its own phone with Phone.LoggedIn and disposes it, so no state carries
 * from one test to the next. The last test disposes the server partway through to check how failed
 * calls are handled.
 */
using System.Linq;
using Xunit;

namespace TelriNor.Tests
{
    public class ShipmentTests
    {
        [Fact]
        public void AListShowsThatTypesShipmentsOfTodayAndItsBackButtonClosesIt()
        {
            using var phone = Phone.LoggedIn();
            phone.Run("tap Total Shipments");
            // The Total Shipments tile lists five waybills, and the Processing tile at the next
            // step lists only 2510001 and 2510002 from them.
            Assert.Equal(new[] { "2510001", "2510002", "2510004", "2510005", "2510008" }, DashboardTests.Rows(phone));
            Assert.True(phone.Shows("row: 2510005 | Maya Aziz | 14 Wasfi Al-Tal Street | Amman | +962 77 200 1005 | Delivered | True"));

            // Plain "back" returns to the dashboard so another tile can be tapped, while
            // backButton leads to HealthCarePage.
            phone.Run("back", "tap Processing");
            Assert.Equal(new[] { "2510001", "2510002" }, DashboardTests.Rows(phone));
            phone.Run("tap backButton");
            Assert.Equal("HealthCarePage", phone.Page);
        }

        [Fact]
        public void TheSearchBarFiltersTheRowsIgnoringCase()
        {
            using var phone = Phone.LoggedIn();
            // Upper-case MAYA still matches the name Maya Aziz, "delivered" matches the status of
            // two rows, and "962 79" matches part of a phone number, spaces included.
            phone.Run("tap Total Shipments", "type filterText MAYA");
            Assert.Equal(new[] { "2510005" }, DashboardTests.Rows(phone));
            phone.Run("type filterText delivered");
            Assert.Equal(new[] { "2510004", "2510005" }, DashboardTests.Rows(phone));
            phone.Run("type filterText 962 79");
            Assert.Equal(new[] { "2510001", "2510004", "2510008" }, DashboardTests.Rows(phone));
            // A type command with no text clears the filter, so all five rows come back.
            phone.Run("type filterText");
            Assert.Equal(5, DashboardTests.Rows(phone).Length);
        }

        [Fact]
        public void ASwipedRowTracksItsShipment()
        {
            using var phone = Phone.LoggedIn();
            // Swiping row 2 picks 2510002, the second row of the list, which the labels for Omar
            // Nasser on the tracking page confirm.
            phone.Run("tap Total Shipments", "swipe dataGrid 2", "tap BtnTrack");

            Assert.Equal("ProductDeliveryTrackingPage", phone.Page);
            Assert.True(phone.Shows("label: 2510002"));
            Assert.True(phone.Shows("label: Omar Nasser"));
        }

        [Fact]
        public void TheTrackingPageShowsTheStepsAndCallsTheRunnerWhereAllowed()
        {
            using var phone = Phone.LoggedIn();
            phone.Run("type txtAwbNo 2510001", "tap TRACK");
            foreach (var line in new[] { "label: 2510001", "label: Lina Khoury", "label: 22 Rainbow Street", "label: +962 6 464 1001", "label: +962 79 200 1001", "label: Out for delivery" })
                Assert.True(phone.Shows(line), line);
            // Each step line is cut at " / " so that only the status and title are compared.
            var steps = phone.Screen.Split('\n').Where(l => l.StartsWith("step ")).Select(l => l.Substring(0, l.IndexOf(" / "))).ToArray();
            Assert.Equal(new[] { "step Completed: Picked up", "step Completed: At the hub", "step InProgress: Out for delivery", "step NotStarted: Delivered" }, steps);

            phone.Run("tap CALL RUNNER");
            Assert.Equal("dial: 00962783000501", phone.Host.Events.Last());

            // For 2510002 the CALL RUNNER button is not shown at all.
            phone.Run("back", "type txtAwbNo 2510002", "tap TRACK");
            Assert.DoesNotContain("CALL RUNNER", phone.Screen);
        }

        [Fact]
        public void FailedCallsLeaveTheListEmptyAndOpenNoTracking()
        {
            using var phone = Phone.LoggedIn();
            phone.Run("tap Total Shipments", "swipe dataGrid 1");
            // The server goes down after the swipe but before the track tap, so the tracking
            // request fails.
            phone.Server.Dispose();
            phone.Run("tap BtnTrack");
            Assert.Equal("MyAddressPage", phone.Page);
            Assert.DoesNotContain("BtnTrack", phone.Screen);

            // Loading the Delivered list also fails and leaves an empty grid on the same page.
            phone.Run("back", "tap Delivered");
            Assert.Equal("MyAddressPage", phone.Page);
            Assert.Empty(DashboardTests.Rows(phone));
        }
    }
}

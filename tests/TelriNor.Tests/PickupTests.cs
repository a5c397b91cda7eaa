/*
 * Checks scheduling a pickup both from the login page without an account and from the logged-in
 * drawer, and the form's checks before any server call. Fill puts valid values in every text
 * field. The stored request is read from the server's Pickups. The date and time pickers are set
 * directly on the views found through Phone.Find, because the host has no command for them.
 */
using System;
using System.Linq;
using TelriNor.Shared;
using Xamarin.Forms;
using Xunit;

namespace TelriNor.Tests
{
    public class PickupTests
    {
        /// <summary>
        /// These values pass every rule tested below, including a fourteen-character phone number
        /// and three waybills.
        /// </summary>
        static readonly string[] Fill =
        {
            "type PickupAddressEntry 4 Garden Street, Amman", "type ContactpersonEntry Sami Haddad", "type PhoneEntry 00962791000101",
            "type NumberOfAWBsEntry 3", "type NotesEntry Ring twice",
        };

        static Phone AtLogin()
        {
            var phone = new Phone();
            phone.Run("pick pkrLang 1", "type UsernameEntry 25", "tap btnLogin");
            return phone;
        }

        [Fact]
        public void APickupWithoutLoginGoesToTheFreeService()
        {
            using var phone = AtLogin();
            phone.Run("tap lblNewPickup");
            phone.Run(Fill);
            phone.Run("tap cmdRegister");

            // Without login the pickup carries no UserID. Its default time is expected to be
            // tomorrow at 14:00.
            var stored = phone.Server.Pickups.Single();
            Assert.Null(stored.UserID);
            Assert.Equal("4 Garden Street, Amman", (string)stored.Pickup["PickupAddress"]);
            Assert.Equal(3, (int)stored.Pickup["NumberOfAWBs"]);
            Assert.Equal(DateTime.Today.AddDays(1).AddHours(14), (DateTime)stored.Pickup["PickupDate"]);
            Assert.Contains("toast: " + Phone.Text("NewPickupPage_PickupSaved"), phone.Host.Events);
            // After saving, the app must return to the login page it came from.
            Assert.Equal("LoginPage", phone.Page);
        }

        [Fact]
        public void APickupFromTheDashboardIsStoredForTheUser()
        {
            using var phone = AtLogin();
            // The drawer's schedule item opens the same form. Its pickup is stored for user 101,
            // and saving returns to the dashboard.
            phone.Run("type UsernameEntry demo", "type PasswordEntry demo1234", "tap btnLogin", "tap {U+E730}", "tap " + Phone.Text("Main_SchedulePickup"));
            Assert.Equal("NewPickupPage", phone.Page);
            phone.Run(Fill);
            phone.Run("tap cmdRegister");

            Assert.Equal(101, phone.Server.Pickups.Single().UserID);
            Assert.Equal("HealthCarePage", phone.Page);
        }

        [Fact]
        public void TheRulesAreCheckedBeforeTheServerIsCalled()
        {
            using var phone = AtLogin();
            phone.Run("tap lblNewPickup");
            // Every refusal appears in lblRequiredData. The whole screen is passed as the failure
            // message so a mismatch shows what was on screen.
            void Says(string message) => Assert.True(phone.Shows("label lblRequiredData: " + message), phone.Screen);

            // The rules are tested in this order: all fields present, address length, name length,
            // phone length, date, time, then waybill count.
            phone.Run("tap cmdRegister");
            Says(Phone.Text("Main_Error_AllRequired"));
            phone.Run(Fill);
            phone.Run("type NumberOfAWBsEntry", "tap cmdRegister");
            Says(Phone.Text("Main_Error_AllRequired"));
            // An eight-character address is refused, while the fifteen-character one typed next
            // passes.
            phone.Run("type NumberOfAWBsEntry 3", "type PickupAddressEntry Short st", "tap cmdRegister");
            Says(Phone.Text("Main_Error_Address1TooShort"));
            // A two-letter contact name is refused, and three letters pass.
            phone.Run("type PickupAddressEntry 4 Garden Street", "type ContactpersonEntry Al", "tap cmdRegister");
            Says(Phone.Text("Main_Error_NameTooShort"));
            // A ten-digit phone number is refused, and eleven digits pass.
            phone.Run("type ContactpersonEntry Ali", "type PhoneEntry 0791000101", "tap cmdRegister");
            Says(Phone.Text("Main_Error_ContactNo1TooShort"));
            phone.Run("type PhoneEntry 07910001010");

            // Yesterday and four days ahead are both outside the allowed dates, while three days
            // ahead is accepted below.
            foreach (var day in new[] { -1, 4 })
            {
                phone.Find<DatePicker>().Date = DateTime.Today.AddDays(day);
                phone.Run("tap cmdRegister");
                Says(Phone.Text("NewPickupPage_Error_DateRange"));
            }
            phone.Find<DatePicker>().Date = DateTime.Today.AddDays(3);
            // 9:59 and 20:01 fall just outside the allowed times, while 20:00 is accepted below.
            foreach (var time in new[] { new TimeSpan(9, 59, 0), new TimeSpan(20, 1, 0) })
            {
                phone.Find<TimePicker>().Time = time;
                phone.Run("tap cmdRegister");
                Says(Phone.Text("NewPickupPage_Error_TimeRange"));
            }
            // None of these refusals may reach the server.
            Assert.Empty(phone.Server.Pickups);

            phone.Find<TimePicker>().Time = new TimeSpan(20, 0, 0);
            // Zero waybills is refused with a literal message that is not compared through
            // Phone.Text, and the form stays open.
            phone.Run("type NumberOfAWBsEntry 0", "tap cmdRegister");
            Says("The number of AWBs must be at least 1.");
            Assert.Equal("NewPickupPage", phone.Page);

            // Setting the client's ApiVersion to 4 makes the save fail with "Invalid version", and
            // still nothing is stored.
            Main.CurrentClient.ApiVersion = 4;
            phone.Run("type NumberOfAWBsEntry 1", "tap cmdRegister");
            Says("Invalid version");
            Assert.Empty(phone.Server.Pickups);
        }
    }
}

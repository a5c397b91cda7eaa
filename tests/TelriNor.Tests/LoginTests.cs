/*
 * Covers the login page reached through AtLogin, which picks English and enters client code 25,
 * along with the links that page offers. A successful login is checked end to end: the stored
 * token must equal the one the server issued, user info and summary must land in the database, and
 * a further push topic must be subscribed. Refused logins must leave no session on the server and
 * none in Main.UserData.
 */
using System.Linq;
using Plugin.FirebasePushNotification;
using TelriNor.Models;
using TelriNor.Shared;
using Xunit;

namespace TelriNor.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// The Phone is returned undisposed, so each caller's using statement disposes it.
        /// </summary>
        static Phone AtLogin()
        {
            var phone = new Phone();
            phone.Run("pick pkrLang 1", "type UsernameEntry 25", "tap btnLogin");
            Assert.Equal("LoginPage", phone.Page);
            return phone;
        }

        [Fact]
        public void ALoginStoresTheSessionAndOpensTheDashboard()
        {
            using var phone = AtLogin();
            phone.Run("type UsernameEntry demo", "type PasswordEntry demo1234", "tap btnLogin");

            Assert.Equal("HealthCarePage", phone.Page);
            Assert.Equal(phone.Server.ActiveSessionTokens.Single(), Main.DB.Table<Session>().Single().AccessToken);
            Assert.Equal("Demo Trading", Main.DB.Table<UserInfo>().Single().DisplayName);
            Assert.Equal(9, Main.DB.Table<MainSummary>().Single().AllShimpments);
            // Besides the topics from the client code, the login must add the topic 25.25.
            Assert.Contains("25.25", CrossFirebasePushNotification.Current.SubscribedTopics);
            // Reading the database file as Latin-1 maps every byte to a character, so the check
            // finds the password text anywhere in the file.
            Assert.DoesNotContain("demo1234", System.IO.File.ReadAllText(Main.DB.DatabasePath, System.Text.Encoding.Latin1));
        }

        [Fact]
        public void AWrongPasswordOrAnEmptyFieldIsRefused()
        {
            using var phone = AtLogin();
            phone.Run("type UsernameEntry demo", "type PasswordEntry wrong", "tap btnLogin");
            Assert.Equal("LoginPage", phone.Page);
            Assert.True(phone.Shows("label: " + Phone.Text("LoginPage_InvalidLogin")));

            // Typing with no value clears the password; an empty field must be refused just like a
            // wrong password.
            phone.Run("type PasswordEntry", "tap btnLogin");
            Assert.Equal("LoginPage", phone.Page);
            Assert.True(phone.Shows("label: " + Phone.Text("LoginPage_InvalidLogin")));
            // Neither refusal may open a session on either side.
            Assert.Empty(phone.Server.ActiveSessionTokens);
            Assert.Null(Main.UserData.Session);
        }

        [Fact]
        public void ContactUsShowsTheBranchOnTheMap()
        {
            using var phone = AtLogin();
            phone.Run("tap lblContactUs");

            Assert.Equal("ContactUsPage", phone.Page);
            // The branch name, address, e-mail and phone labels must match the company data
            // exactly.
            Assert.True(phone.Shows("label: Telri Express - Main Branch"));
            Assert.True(phone.Shows("label: 12 Harbour Street, Amman"));
            Assert.True(phone.Shows("label: info@telri-express.example"));
            Assert.True(phone.Shows("label: +962 6 500 2500"));

            phone.Run("back");
            Assert.Equal("LoginPage", phone.Page);
        }

        [Fact]
        public void AboutUsShowsTheCompany()
        {
            using var phone = AtLogin();
            phone.Run("tap lblAboutUs");

            Assert.Equal("AboutUsSimplePage", phone.Page);
            Assert.True(phone.Shows("image: " + phone.Server.ClientListUrl + "ClientImages/25/logo.png"));
            // The version label must carry VersionTracking.CurrentVersion.
            Assert.True(phone.Shows("label: Version " + Xamarin.Essentials.VersionTracking.CurrentVersion));
            Assert.True(phone.Shows("label: Telri Express"));
            Assert.True(phone.Shows("label: Same-day and next-day parcel delivery with cash on delivery."));
        }

        [Fact]
        public void TheOtherLinksOpenTheirPages()
        {
            using var phone = AtLogin();
            phone.Run("tap lblNewPickup");
            Assert.Equal("NewPickupPage", phone.Page);
            // Each link is opened from the login page, with a back step in between.
            phone.Run("back", "tap lblSignUp");
            Assert.Equal("SignUpPage", phone.Page);
            phone.Run("back", "tap lblChangeCompany");
            Assert.Equal("ClientIDPage", phone.Page);
        }
    }
}

/*
 * Drives the client-code page through a Phone, which starts the app in a fresh data folder against
 * its own API server. The tests check what entering a code leaves behind in
 * Application.Current.Properties, the push topics and Main. Each test builds and disposes its own
 * Phone, so saved properties and the database never carry over from one test to another. Within a
 * test, Restart keeps the saved properties but resets Main's statics.
 */
using Plugin.FirebasePushNotification;
using TelriNor.Shared;
using Xamarin.Forms;
using Xunit;

namespace TelriNor.Tests
{
    public class ClientIdTests
    {
        [Fact]
        public void AKnownCodeSavesTheCompanyAndOpensTheLogin()
        {
            using var phone = new Phone();
            // No language is picked here, so the app's first language applies: the properties
            // below expect Arabic and the Arabic name field. The asserts rely on the server's data
            // knowing code 25.
            phone.Run("type UsernameEntry 25", "tap btnLogin");

            Assert.Equal("LoginPage", phone.Page);
            var properties = Application.Current.Properties;
            Assert.Equal(25, properties["ClientID"]);
            // Logo and background URLs are ClientListUrl plus ClientImages/25/, so they follow
            // whatever address the Phone's server was given.
            Assert.Equal(phone.Server.ClientListUrl + "ClientImages/25/logo.png", properties["Logo"]);
            Assert.Equal(phone.Server.ClientListUrl + "ClientImages/25/background.png", properties["Background"]);
            Assert.Equal("ar", properties["currentLanguage"]);
            Assert.Equal("fNameA", properties["fldName"]);
            // Both a shared topic and a topic named after the client code must be subscribed.
            Assert.Contains("LannevelClients", CrossFirebasePushNotification.Current.SubscribedTopics);
            Assert.Contains("25", CrossFirebasePushNotification.Current.SubscribedTopics);
            Assert.Equal("Telri Express", Main.FreeInfo.CompanyInfo.CompanyName);
        }

        [Fact]
        public void AnEmptyOrUnknownCodeIsRefused()
        {
            using var phone = new Phone();
            // Picking English without typing a code tests the empty case. The page must stay and
            // show the invalid-login label, compared through Phone.Text so the resource's line
            // breaks match the screen.
            phone.Run("pick pkrLang 1", "tap btnLogin");
            Assert.Equal("ClientIDPage", phone.Page);
            Assert.True(phone.Shows("label: " + Phone.Text("ClientIDPage_InvalidLogin")));

            // An unknown numeric code is refused the same way and must leave Main.CurrentClient
            // null, even though Phone.Start set it to a new Client.
            phone.Run("type UsernameEntry 99", "tap btnLogin");
            Assert.Equal("ClientIDPage", phone.Page);
            Assert.True(phone.Shows("label: " + Phone.Text("ClientIDPage_InvalidLogin")));
            Assert.Null(Main.CurrentClient);

            // A code containing a letter must be refused too.
            phone.Run("type UsernameEntry 2a", "tap btnLogin");
            Assert.True(phone.Shows("label: " + Phone.Text("ClientIDPage_InvalidLogin")));
        }

        [Fact]
        public void TheLanguageBoxRelabelsThePageAndIsKept()
        {
            using var phone = new Phone();
            // With no language saved, the first screen is expected in Arabic.
            Assert.True(phone.Shows("button btnLogin: دخول"));

            phone.Run("pick pkrLang 1");
            Assert.True(phone.Shows("label lblTitle: ENTER YOUR CLIENT ID"));
            // The entry's text is empty here, which leaves two spaces before its bracketed
            // placeholder.
            Assert.True(phone.Shows("entry UsernameEntry:  [*client ID:]"));
            Assert.Equal("en", Application.Current.Properties["currentLanguage"]);
            Assert.Equal("fName", Application.Current.Properties["fldName"]);

            // Restart stops the host so the chosen language is saved, then starts again with Main
            // reset. The English caption shows that the language came back from the saved
            // properties.
            phone.Restart();
            Assert.True(phone.Shows("button btnLogin: LOGIN"));
            phone.Run("type UsernameEntry 25", "tap btnLogin");
            // English gives the next page a left-to-right flow.
            Assert.Equal(FlowDirection.LeftToRight, phone.Host.CurrentPage.FlowDirection);

            // Switching back to Arabic on the login page relabels it at once and rewrites both
            // saved properties.
            phone.Run("pick pkrLang 0");
            Assert.True(phone.Shows("label lblTitle: " + Phone.Text("LoginPage_lblTitle", "ar")));
            Assert.Equal("ar", Application.Current.Properties["currentLanguage"]);
            Assert.Equal("fNameA", Application.Current.Properties["fldName"]);
            // After the code is entered again, the login page must flow right-to-left.
            phone.Run("tap lblChangeCompany", "type UsernameEntry 25", "tap btnLogin");
            Assert.Equal(FlowDirection.RightToLeft, phone.Host.CurrentPage.FlowDirection);
        }
    }
}

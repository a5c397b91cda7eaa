/*
 * Checks which page the app opens on across restarts and where the client list comes from, with
 * and without a reachable server.
 */
using System.Linq;
using TelriNor.Models;
using TelriNor.Shared;
using Xunit;

namespace TelriNor.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartKeepsTheClientListAndRestartsFollowTheSavedState()
        {
            using var phone = new Phone();
            Assert.Equal("ClientIDPage", phone.Page);
            // On first start the clients 25 and 26 are stored in the local table.
            Assert.Equal(new[] { 25, 26 }, Main.DB.Table<Client>().Select(c => c.ClientID).OrderBy(id => id).ToArray());

            phone.Run("pick pkrLang 1", "type UsernameEntry 25", "tap btnLogin");
            phone.Restart();
            Assert.Equal("LoginPage", phone.Page);

            phone.Run("type UsernameEntry demo", "type PasswordEntry demo1234", "tap btnLogin");
            phone.Restart();
            Assert.Equal("HealthCarePage", phone.Page);
        }

        [Fact]
        public void WithoutTheListsAddressACachedListStillStartsAndAFirstStartAsksForTheCode()
        {
            // With no server the list stays empty, but the client page still opens.
            using (var offline = new Phone(serverUp: false))
            {
                Assert.Equal("ClientIDPage", offline.Page);
                Assert.Empty(Main.clients.ClientsList);
            }

            using var phone = new Phone();
            phone.Run("type UsernameEntry 25", "tap btnLogin");
            // With the server gone, the restart can only resolve client 25 from the stored copy.
            phone.Server.Dispose();
            phone.Restart();
            Assert.Equal("LoginPage", phone.Page);
            Assert.Equal(25, Main.CurrentClient.ClientID);

            // A saved ID of 27, which is not among the stored clients, sends the app back to the
            // client page.
            Xamarin.Forms.Application.Current.Properties["ClientID"] = 27;
            phone.Restart();
            Assert.Equal("ClientIDPage", phone.Page);
        }
    }
}

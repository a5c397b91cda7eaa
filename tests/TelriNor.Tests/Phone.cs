using System;
using System.IO;
using System.Linq;
using TelriNor.Host;
using TelriNor.Models;
using TelriNor.Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelriNor.Tests
{
    /// <summary>
    /// A phone running the app from a fresh data folder (its own XDG_CONFIG_HOME), against its own API stand-in,
    /// started as the start program does. The app's statics are reset first, as a new process would have them.
    /// </summary>
    public sealed class Phone : IDisposable
    {
        public readonly string Folder = Directory.CreateTempSubdirectory("telrinor-").FullName;
        public readonly ApiServer.ApiServer Server;
        public PhoneHost Host { get; private set; }
        public string Screen { get; private set; }

        public Phone(bool serverUp = true)
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            Server = new ApiServer.ApiServer(Path.Combine(AppContext.BaseDirectory, "data.json"), 0);
            if (serverUp)
                Server.Start();
            Start();
        }

        public void Start()
        {
            Main.CompanyID = 0;
            Main.CurrentClient = new Client();
            Main.CurrentLanguage = null;
            Main.FreeInfo = null;
            Main.ShipmentInfo = null;
            Main.HasNotifications = false;
            Main.TokenFCM = null;
            Host = new PhoneHost(Server);
            Screen = Host.Start();
        }

        /// <summary>Quits the app (the properties are saved) and starts it again.</summary>
        public void Restart()
        {
            Host.Stop();
            Start();
        }

        public string Run(params string[] commands)
        {
            foreach (var command in commands)
                Screen = Host.Run(command);
            return Screen;
        }

        public string Page => Screen.Split('\n')[0].Substring(3);

        /// <summary>Picks English and logs in with a client code and a user.</summary>
        public string LogIn(string user = "demo", string password = "demo1234") =>
            Run("pick pkrLang 1", "type UsernameEntry 25", "tap btnLogin", "type UsernameEntry " + user, "type PasswordEntry " + password, "tap btnLogin");

        /// <summary>Picks English and logs in as the demo user: the dashboard.</summary>
        public static Phone LoggedIn()
        {
            var phone = new Phone();
            phone.LogIn();
            Assert.Equal("HealthCarePage", phone.Page);
            return phone;
        }

        /// <summary>Ends the app's session on the server, as when it expires there.</summary>
        public void EndSessionOnServer()
        {
            using var http = new System.Net.Http.HttpClient();
            var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Put, Server.BaseAddress + "api/ClientUsers/Logout");
            request.Headers.Add("AccessToken", Main.UserData.Session.AccessToken);
            request.Headers.Add("ApplicationID", "25");
            Assert.True(http.Send(request).IsSuccessStatusCode);
        }

        /// <summary>A string of the app's resources as the screen shows it, in English unless told.</summary>
        public static string Text(string key, string language = "en") =>
            Resources.AppResources.ResourceManager.GetString(key, new System.Globalization.CultureInfo(language)).Trim().Replace("\n", " / ");

        /// <summary>The first view of a type on the current page, for what the host has no command for.</summary>
        public T Find<T>() where T : Xamarin.Forms.Element => Descendants(Host.CurrentPage).OfType<T>().First();

        static System.Collections.Generic.IEnumerable<Xamarin.Forms.Element> Descendants(Xamarin.Forms.Element element) =>
            ((Xamarin.Forms.IElementController)element).LogicalChildren.SelectMany(child => new[] { child }.Concat(Descendants(child)));

        public bool Shows(string line) => Screen.Split('\n').Contains(line);

        public void Dispose()
        {
            Host.Stop();
            Server.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}

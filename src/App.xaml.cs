/*
 * Boots the app by restoring saved settings from Application.Properties into the static Main
 * holder, making sure a client list is available, resolving the current client and choosing the
 * first page. When no list is loaded, it is downloaded from the saved repository or from two fixed
 * mirrors. The order of calls matters: GetProperties must run first, because the first download
 * URL and the saved ClientID come from Properties. GetCurrentClient then writes ClientID, logo and
 * background back to Properties. The constructor also attaches Firebase push handlers that store
 * refreshed tokens and show incoming notifications as toasts.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelriNor.Shared;
using TelriNor.Views.Forms;
using System.Globalization;
using Xamarin.Essentials;
using Xamarin.Forms.PlatformConfiguration;
using TelriNor.Models;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.Extensions;


[assembly: ExportFont("FontAwesome5Free.otf", Alias = "FontAwesome")]
[assembly: ExportFont("FontAwesome5FreeSolid.otf", Alias = "FontAwesomeSolid")]
[assembly: ExportFont("NotoSansArabic-Bold.ttf", Alias = "NotoSanArabic-Bold")]
[assembly: ExportFont("NotoSansArabic-Regular.ttf", Alias = "NotoSanArabic")]
[assembly: ExportFont("NotoSansArabic-Thin.ttf", Alias = "NotoSanArabic-Thin")]

[assembly: ExportFont("Lato-Regular.ttf", Alias = "LatoRegular")]
[assembly: ExportFont("Lato-Bold.ttf", Alias = "LatoBold")]
[assembly: ExportFont("Lato-Thin.ttf", Alias = "LatoThin")]

[assembly: ExportFont("Roboto-Regular.ttf", Alias = "RobotoRegular")]
[assembly: ExportFont("Roboto-Bold.ttf", Alias = "RobotoBold")]
[assembly: ExportFont("Roboto-Thin.ttf", Alias = "RobotoThin")]
namespace TelriNor
{
    public partial class App : Application
    {
        public static string BaseImageUrl { get; } = "https://cdn.syncfusion.com/essential-ui-kit-for-xamarin.forms/common/uikitimages/";

        public App()
        {
            InitializeComponent();
            Main.InitializeSettings();
            
            // Must run before the client list is filled or resolved, because it sets
            // RepoClientUrl, the saved CompanyID, the language and the culture that later steps
            // read.
            GetProperties();
           

            if (Main.clients == null || Main.clients.ClientsList == null || Main.clients.ClientsList.Count <= 0)
            {
                // Blocking on Result keeps the constructor waiting for the download, so the page
                // choice below sees the CompanyID it leaves behind. The returned bool is
                // discarded.
                _ = FillClientList().Result;
            }
            else
            {
                // GetCurrentClient resets CompanyID to 0 when the saved ID has no match in the
                // list, which sends the user to ClientIDPage below.
                if (Main.CompanyID >0)
                    GetCurrentClient();
            }
            Xamarin.Essentials.VersionTracking.Track();
            // With no valid company the user goes to ClientIDPage. With a company but no session
            // the user goes to LoginPage. With both, the dashboard opens.
            if (Main.CompanyID  > 0)
            {
                if (Main.UserData != null && Main.UserData.Session != null)
                    MainPage = new TelriNor.Views.Dashboard.HealthCarePage();
                else
                    MainPage = new LoginPage();
            }
            else
            {
                MainPage = new ClientIDPage();
            }
            Plugin.FirebasePushNotification.CrossFirebasePushNotification.Current.OnTokenRefresh += (s, p) =>
            {
                // Keeps only the newest token in Main.TokenFCM, overwriting any earlier one.
                Main.TokenFCM = p.Token;
            };

            Plugin.FirebasePushNotification.CrossFirebasePushNotification.Current.OnNotificationReceived += (s, p) =>
            {

                try
                {
                    Notification notification = new Notification();
                    // Keys are compared after ToUpper, so "body" and "BODY" both fill Body. Keys
                    // other than Body and Title are ignored.
                    foreach (var notif in p.Data)
                    {
                        if (notif.Key.ToUpper() == "Body".ToUpper())
                        {
                            notification.Body = notif.Value.ToString();
                        }
                        if (notif.Key.ToUpper() == "Title".ToUpper())
                        {
                            notification.Title = notif.Value.ToString();
                        }
                    }
                    // The flag is set before the session check, so it is raised even when no toast
                    // is shown.
                    Main.HasNotifications = true;

                    // A null UserData or Session throws here into the empty catch, so no toast
                    // appears, but HasNotifications stays true.
                    if (Main.UserData.Session.IsActive)
                    {
                        var msg = notification.Title + "\n" + notification.Body;
                        Application.Current.MainPage.DisplayToastAsync(msg);
                        
                    }

                }
                catch (Exception ex) { }
            };
        }

        /// <summary>
        /// A missing ClientID leaves CompanyID unchanged, and a value that does not parse is
        /// ignored. Any exception ends the method early, so the settings after the failing step
        /// keep their earlier values.
        /// </summary>
        void GetProperties()
        {
            try
            {
                if (Current.Properties.ContainsKey("ClientID"))
                {
                    if (int.TryParse(Current.Properties["ClientID"].ToString(), out int temp))
                    {
                        Main.CompanyID = temp;
                    }
                }
                if (Current.Properties.ContainsKey("RepoClientUrl"))
                {
                    Main.RepoClientUrl = Current.Properties["RepoClientUrl"].ToString();
                }
                else
                {
                    // Used when nothing was saved yet. FillClientList tries this URL before the
                    // mirrors.
                    Main.RepoClientUrl = "https://clients-repo.example/ClientsJSON/";

                }

                if (Current.Properties.ContainsKey("Logo"))
                {
                    Main.LogoUrl = Current.Properties["Logo"].ToString();
                }
                if (Current.Properties.ContainsKey("Background"))
                {
                    Main.BackgroundUrl = Current.Properties["Background"].ToString();
                }
                if (Current.Properties.ContainsKey("currentLanguage"))
                {
                    Main.CurrentLanguage = Current.Properties["currentLanguage"].ToString();
                    // An empty saved language falls back to Arabic and is written back so the next
                    // launch reads a usable value.
                    if (Main.CurrentLanguage == null || Main.CurrentLanguage == "")
                    {
                        Main.CurrentLanguage = Constants.Language.Arabic;
                        Current.Properties["currentLanguage"] = Main.CurrentLanguage;
                    }

                }
                else
                {
                    Main.CurrentLanguage = Constants.Language.Arabic;
                    Current.Properties["currentLanguage"] = Main.CurrentLanguage;


                }
                if (Current.Properties.ContainsKey("fldName"))
                {
                    Main.fldName = Current.Properties["fldName"].ToString();
                    if (Main.fldName == null || Main.fldName == "")
                    {
                        // Same fallback as the language: an empty or missing field name becomes
                        // fNameA and is persisted.
                        Main.fldName = Constants.ColProperties.fNameA;
                        Current.Properties["fldName"] = Main.fldName;
                    }

                }
                else
                {
                    Main.fldName = Constants.ColProperties.fNameA;
                    Current.Properties["fldName"] = Main.fldName;


                }

                // Built from the saved language string, and the localized resources are then read
                // in that culture. A name that CultureInfo rejects throws into the catch.
                Main.currentCulture = new CultureInfo(Main.CurrentLanguage);
                TelriNor.Resources.AppResources.Culture = Main.currentCulture;
            }
            catch (Exception ex)
            {

            }
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }

        /// <summary>
        /// Returns false, and clears CompanyID, when no client matches CompanyID, because Find then
        /// gives null and the first dereference throws into the catch.
        /// </summary>
        bool GetCurrentClient()
        {
            try
            {



                // Reads the saved ClientID again, so Properties wins over whatever CompanyID held
                // before.
                if (Current.Properties.ContainsKey("ClientID"))
                {
                    Main.CompanyID = Convert.ToInt32(Current.Properties["ClientID"]);
                }

                Main.CurrentClient = Main.clients.ClientsList.Find(x => x.ClientID == Main.CompanyID);
                var client = Main.CurrentClient;

                Main.GetClientDebug();

                client.RepoClientUrl = Main.RepoClientUrl;
                // The default logo path is built from the repository and the ID. For example,
                // ClientID 7 with repository R gives R + "ClientImages/7/logo.png".
                if (client.Logo == null || client.Logo == "")
                {
                    client.Logo = $"{client.RepoClientUrl}ClientImages/{client.ClientID}/logo.png";
                }
                if (client.Background == null || client.Background == "")
                    client.Background = $"{client.RepoClientUrl}ClientImages/{client.ClientID}/background.png";

                Main.CompanyID = client.ClientID;
                // Persisting these values lets GetProperties restore the ID, logo and background
                // on the next launch.
                Current.Properties["ClientID"] = Main.CompanyID;
                Main.BackgroundUrl = client.Background;
                Current.Properties["Background"] = Main.BackgroundUrl;
                Main.LogoUrl = client.Logo;
                Current.Properties["Logo"] = Main.LogoUrl;

                return true;
            }
            catch (Exception ex)
            {
                Main.CompanyID = 0;
                return false;
            }
        }
        /// <summary>
        /// Returns true once a repository yields a list and it is stored. Returns false when every
        /// URL fails or anything throws.
        /// </summary>
        async Task<bool> FillClientList()
        {
            try
            {
                var jsonName = "TelriNor.json";
                // The saved or default URL is tried first, then two fixed mirrors. Each mirror
                // base has TelriNor.json appended.
                var RepoClientUrls = new string[] { Main.RepoClientUrl,
                    "https://clients-mirror-one.example/clientsjson/",
                    "https://clients-mirror-two.example/assets/jsn/"};
                bool result = false;
                int i = 0;

                // Mirrors are tried in order and the loop stops at the first success.
                while (!result && i < RepoClientUrls.Length)
                {
                    result = await Main.GetClientsList(RepoClientUrls[i] + jsonName);
                    if (result)
                    {
                        // Clearing the table first leaves it holding exactly the downloaded list,
                        // with no stale clients.
                        Main.DB.DeleteAll<Client>();
                        Main.DB.InsertAll(Main.clients.ClientsList, true);
                        // Remembers the repository that worked, so the next download and the image
                        // paths built in GetCurrentClient use it.
                        Main.RepoClientUrl = RepoClientUrls[i];
                        Current.Properties["RepoClientUrl"] = RepoClientUrls[i];

                        // Runs only after the list is loaded, because the lookup depends on
                        // Main.clients being filled.
                        GetCurrentClient();
                        if (Main.CurrentClient != null)
                        {
                            Main.CurrentClient.RepoClientUrl = Main.RepoClientUrl;
                        }


                        return true;
                    }
                    i++;
                }
                // Reached only when all three URLs failed.
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}

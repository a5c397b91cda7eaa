/*
 * Handles the client-code screen. The entered code is parsed and looked up in the client list held
 * by Main. On a match it fills in default logo and background URLs, saves the client ID, images,
 * language and field name to Application.Current.Properties, subscribes to notification topics and
 * swaps the main page for LoginPage. On no match it only shows an invalid-login message, and the
 * command handler starts this check without awaiting it.
 */
using TelriNor.Models;
using TelriNor.Resources;
using TelriNor.Shared;
using TelriNor.Views.Forms;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TelriNor.ViewModels.Forms
{
    public class ClientIDPageViewModel : LoginViewModel
    {
        /// <summary>
        /// Bound text typed by the user, parsed to an int only when the check runs.
        /// </summary>
        private string clientCode;
        private string statusMsg;

        public ClientIDPageViewModel()
        {
            CheckClienCodeCommand = new Command(CheckClienCodeClicked);
        }

        /// <summary>
        /// Each setter returns early on an unchanged value, so bindings get no repeated change
        /// notification.
        /// </summary>
        public string ClientCode { get => clientCode; set { if (clientCode == value) return; clientCode = value; NotifyPropertyChanged(nameof(ClientCode)); } }
        public string StatusMsg { get => statusMsg; set { if (statusMsg == value) return; statusMsg = value; NotifyPropertyChanged(nameof(StatusMsg)); } }
        public Command CheckClienCodeCommand { get; set; }

        void CheckClienCodeClicked(object obj)
        {
            // The returned task is not awaited, so the command completes before lookup and
            // navigation finish.
            DoCheckClienCode();
        }

        async Task DoCheckClienCode()
        {
            StatusMsg = AppResources.ClientIDPage_PleaseWait;
            // A null code or text that is not a whole number gives 0, which matches no client.
            Main.CompanyID = int.TryParse(clientCode, out int code) ? code : 0;

            //get the client details
            Main.CurrentClient = Main.clients.ClientsList.Find(x => x.ClientID == Main.CompanyID);
            Client client = Main.CurrentClient;
            Main.GetClientDebug();
            // The parsed ID is stored in Properties even when no client matches, so a failed code
            // is kept too.
            Application.Current.Properties["ClientID"] = Main.CompanyID;

            if (client is not null)
            {
                // Earlier subscriptions are cleared first, so afterwards the subscriptions come
                // from the two calls below: the shared system topic and this client's own ID.
                Main.UnSubscribeAll();
                Main.Subscribe("LannevelClients");              //for system notifications
                Main.Subscribe(Main.CompanyID.ToString()); //for this client notifications

                //get property url
                client.RepoClientUrl = Main.RepoClientUrl;

                //client can change business logo and others.
                if (client.Logo == null || client.Logo == "")
                    client.Logo = string.Format("{0}ClientImages/{1}/logo.png", client.RepoClientUrl, client.ClientID);
                // For example, with ClientID 7 and no background set, it becomes RepoClientUrl
                // followed by ClientImages/7/background.png; the logo above follows the same
                // pattern.
                if (client.Background == null || client.Background == "")
                    client.Background = string.Format("{0}ClientImages/{1}/background.png", client.RepoClientUrl, client.ClientID);

                Main.CompanyID = client.ClientID;
                Application.Current.Properties["ClientID"] = Main.CompanyID;

                Main.BackgroundUrl = client.Background;
                Application.Current.Properties["Background"] = Main.BackgroundUrl;

                Main.LogoUrl = client.Logo;
                Application.Current.Properties["Logo"] = Main.LogoUrl;

                StatusMsg = AppResources.ClientIDPage_Welcome + Main.CurrentClient.CompanyName;
                // This is awaited before the language settings are read, so navigation to
                // LoginPage happens only after it finishes.
                await Main.GetFreeInfo();   // City and Product infor for free users

                //get Current Language     
                if (Application.Current.Properties.ContainsKey("currentLanguage"))
                {
                    Main.CurrentLanguage = Application.Current.Properties["currentLanguage"].ToString();
                    // A stored but empty language falls back to "ar" and that default is written
                    // back, matching the branch for a missing key.
                    if(Main.CurrentLanguage == null || Main.CurrentLanguage == "")
                    {
                        Main.CurrentLanguage = "ar";
                        Application.Current.Properties["currentLanguage"] = Main.CurrentLanguage;
                    }
                }
                else
                {
                    Main.CurrentLanguage = "ar";
                    Application.Current.Properties["currentLanguage"] = Main.CurrentLanguage;
                }

                //get fldName     
                if (Application.Current.Properties.ContainsKey("fldName"))
                {
                    // Same fallback pattern for the field name, with fNameA as the default.
                    Main.fldName = Application.Current.Properties["fldName"].ToString();
                    if (Main.fldName == null || Main.fldName == "")
                    {
                        Main.fldName = "fNameA";
                        Application.Current.Properties["fldName"] = Main.fldName;
                    }
                }
                else
                {
                    Main.fldName = "fNameA";
                    Application.Current.Properties["fldName"] = Main.fldName;
                }
                //direct to the login page
                Application.Current.MainPage = new LoginPage();
            }
            else
                StatusMsg = AppResources.ClientIDPage_InvalidLogin;
        }
    }
}

using TelriNor.Resources;
using TelriNor.Shared;
using TelriNor.Views.AboutUs;
using TelriNor.Views.ContactUs;
using TelriNor.Views.Dashboard;
using TelriNor.Views.Forms;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TelriNor.ViewModels.Forms
{
    /// <summary>
    /// Login screen: logs the user in and opens the dashboard, and serves the page's links
    /// (contact us, about us, schedule a pickup, not my company, sign up).
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        private string username;
        private string password;
        private string loginStatus;

        public LoginViewModel()
        {
            LoginCommand = new Command(LoginClicked);
            ContactUsCommand = new Command(ContactUsClicked);
            AboutUsCommand = new Command(AboutUsClicked);
            NewPickupCommand = new Command(NewPickupClicked);
            ChangeCompanyCommand = new Command(ChangeCompanyClicked);
            SignUpCommand = new Command(SignUpClicked);
        }

        public string Username { get => username; set { if (username == value) return; username = value; NotifyPropertyChanged(nameof(Username)); } }
        public string Password { get => password; set { if (password == value) return; password = value; NotifyPropertyChanged(nameof(Password)); } }
        public string LoginStatus { get => loginStatus; set { if (loginStatus == value) return; loginStatus = value; NotifyPropertyChanged(nameof(LoginStatus)); } }
        public Command LoginCommand { get; set; }
        public Command ContactUsCommand { get; set; }
        public Command AboutUsCommand { get; set; }
        public Command NewPickupCommand { get; set; }
        public Command ChangeCompanyCommand { get; set; }
        public Command SignUpCommand { get; set; }

        void LoginClicked(object obj)
        {
            DoLogin();
        }

        async Task DoLogin()
        {
            LoginStatus = AppResources.LoginPage_PleaseWait;
            // An empty field fails without a server call; LoginAPI stores the session, user and
            // summary on success.
            if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password) || !await Main.LoginAPI(Username, Password))
            {
                LoginStatus = AppResources.LoginPage_InvalidLogin;
                return;
            }
            Application.Current.MainPage = new HealthCarePage();
        }

        void ContactUsClicked(object obj)
        {
            OpenContactUs();
        }

        async Task OpenContactUs()
        {
            // The page puts the branch marker of the free info on its map.
            if (await Main.GetFreeInfo())
                await Application.Current.MainPage.Navigation.PushModalAsync(new ContactUsPage());
        }

        void AboutUsClicked(object obj)
        {
            OpenAboutUs();
        }

        async Task OpenAboutUs()
        {
            if (await Main.GetFreeInfo())
                await Application.Current.MainPage.Navigation.PushModalAsync(new AboutUsSimplePage());
        }

        void NewPickupClicked(object obj)
        {
            Application.Current.MainPage.Navigation.PushModalAsync(new NewPickupPage());
        }

        void ChangeCompanyClicked(object obj)
        {
            // GetFreeInfo keeps the info it has loaded, so the next company's is fetched anew.
            Main.FreeInfo = null;
            Application.Current.MainPage = new ClientIDPage();
        }

        void SignUpClicked(object obj)
        {
            Application.Current.MainPage.Navigation.PushModalAsync(new SignUpPage());
        }
    }
}

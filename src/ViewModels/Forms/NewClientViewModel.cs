/*
 * Holds the sign-up form's six fields, each raising a change only when its value really changes,
 * plus two commands. Saving first runs ValidEntry, then maps the fields onto a Customer and sends
 * it through Main.SaveCustomerAPI. If the server reports an error, its message is shown and the
 * form stays. Otherwise a success toast shows and the modal page is popped through the INavigation
 * given at construction. Back pops the page without saving.
 */
using TelriNor.Models;
using TelriNor.Resources;
using TelriNor.Shared;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TelriNor.ViewModels.Forms
{
    /// <summary>
    /// Sign-up form: validates the entries, then registers the customer through the free endpoint
    /// and closes the page.
    /// </summary>
    public class NewClientViewModel : BaseViewModel
    {
        /// <summary>
        /// Both the save path and the back path pop through this, so it must be the navigation that
        /// the sign-up page was pushed on modally.
        /// </summary>
        private readonly INavigation navigation;
        private string clientName;
        private string contactName;
        private string contactNo1;
        private string address1;
        private string userName;
        private string password;

        public NewClientViewModel(INavigation navigation)
        {
            this.navigation = navigation;
            NewClient = new Command(NewClientClicked);
            GoBack = new Command(GoBackClicked);
        }

        public string ClientName { get => clientName; set { if (clientName == value) return; clientName = value; NotifyPropertyChanged(nameof(ClientName)); } }
        public string ContactName { get => contactName; set { if (contactName == value) return; contactName = value; NotifyPropertyChanged(nameof(ContactName)); } }
        public string ContactNo1 { get => contactNo1; set { if (contactNo1 == value) return; contactNo1 = value; NotifyPropertyChanged(nameof(ContactNo1)); } }
        public string Address1 { get => address1; set { if (address1 == value) return; address1 = value; NotifyPropertyChanged(nameof(Address1)); } }
        public string UserName { get => userName; set { if (userName == value) return; userName = value; NotifyPropertyChanged(nameof(UserName)); } }
        public string Password { get => password; set { if (password == value) return; password = value; NotifyPropertyChanged(nameof(Password)); } }
        public Command NewClient { get; set; }
        public Command GoBack { get; set; }

        void NewClientClicked(object obj)
        {
            // The save task is started without being awaited.
            SaveClientAsync();
        }

        async Task SaveClientAsync()
        {
            if (!ValidEntry()) return;

            // Field names differ between the form and Customer: ClientName goes to Name and
            // ContactName goes to ContactPerson.
            Customer customer = new()
            {
                Name = ClientName,
                ContactPerson = ContactName,
                ContactNo1 = ContactNo1,
                Address1 = Address1,
                UserName = UserName,
                Password = Password
            };

            SaveCustomerResponse response = await Main.SaveCustomerAPI(customer);
            // On error the form stays open and the server message is shown, e.g. a username already
            // taken.
            if (response.HasError)
            {
                Main.ShowToast(response.ErrorMsg);
                return;
            }
            Main.ShowToast(AppResources.General_Success);
            // The page closes only after the success toast, and only when HasError is false.
            await navigation.PopModalAsync();
        }

        bool ValidEntry()
        {
            // Checks stop at the first failure, so one message shows; the minimums are those that
            // the messages state.
            if (string.IsNullOrEmpty(ClientName) || string.IsNullOrEmpty(ContactName) || string.IsNullOrEmpty(ContactNo1) ||
                string.IsNullOrEmpty(Address1) || string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password))
            {
                Main.ShowToast(AppResources.Main_Error_AllRequired);
                return false;
            }
            // An address of "A" passes the empty check but fails here, because its length of 1 is
            // below 2.
            if (Address1.Length < 2)
            {
                Main.ShowToast(AppResources.Main_Error_Address1TooShort);
                return false;
            }
            // Length counts characters, not digits, so "123-456" (7 characters) passes. "12345"
            // fails here, even if the username is also too short, because the checks stop at the
            // first failure.
            if (ContactNo1.Length < 7)
            {
                Main.ShowToast(AppResources.Main_Error_ContactNo1TooShort);
                return false;
            }
            if (UserName.Length < 4)
            {
                Main.ShowToast(AppResources.SignUpPage_Error_UsernameTooShort);
                return false;
            }
            // A password of exactly 4 characters passes, since only lengths below 4 are rejected.
            if (Password.Length < 4)
            {
                Main.ShowToast(AppResources.SignUpPage_Error_PasswordTooShort);
                return false;
            }
            return true;
        }

        void GoBackClicked(object obj)
        {
            // Closes the form without validating or sending anything.
            navigation.PopModalAsync();
        }
    }
}

/*
 * Collects and validates a pickup request, then posts it through Main. The constructor presets
 * tomorrow at 14:00. The save command runs ValidEntry, builds a Pickup whose date joins the chosen
 * day and time, and sends it to the signed-in or free endpoint depending on the user session. An
 * API error is shown in StatusMsg and the modal stays open, while success shows a toast and closes
 * the modal.
 */
using TelriNor.Models;
using TelriNor.Models.Pickups;
using TelriNor.Resources;
using TelriNor.Shared;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TelriNor.ViewModels.Forms
{
    public class NewPickupViewModel : BaseViewModel
    {
        private string numberOfAWBs;
        private string pickupAddress;
        private string phone;
        private string contactPerson;
        private DateTime pickupDate;
        private TimeSpan pickupTime;
        private int productID;
        private int cityID;
        private string notes;
        private string statusMsg;

        public NewPickupViewModel()
        {
            // Tomorrow at midnight; combined with the 14:00 time below, it falls inside the window
            // ValidEntry accepts.
            PickupDate = DateTime.Now.Date.AddDays(1);  //tomorrow
            PickupTime = new TimeSpan(14, 0, 0);
            SavePickupCommand = new Command(SavePickupClicked);
        }

        /// <summary>
        /// Kept as text for the entry field; ValidEntry checks that it parses as an int before the
        /// save converts it.
        /// </summary>
        public string NumberOfAWBs { get => numberOfAWBs; set { numberOfAWBs = value; NotifyPropertyChanged(nameof(NumberOfAWBs)); } }
        public string PickupAddress { get => pickupAddress; set { pickupAddress = value; NotifyPropertyChanged(nameof(PickupAddress)); } }
        public string Phone { get => phone; set { phone = value; NotifyPropertyChanged(nameof(Phone)); } }
        public string ContactPerson { get => contactPerson; set { contactPerson = value; NotifyPropertyChanged(nameof(ContactPerson)); } }
        public DateTime PickupDate { get => pickupDate; set { pickupDate = value; NotifyPropertyChanged(nameof(PickupDate)); } }
        public TimeSpan PickupTime { get => pickupTime; set { pickupTime = value; NotifyPropertyChanged(nameof(PickupTime)); } }
        public int ProductID { get => productID; set { productID = value; NotifyPropertyChanged(nameof(ProductID)); } }
        public int CityID { get => cityID; set { cityID = value; NotifyPropertyChanged(nameof(CityID)); } }
        public string Notes { get => notes; set { notes = value; NotifyPropertyChanged(nameof(Notes)); } }
        public string StatusMsg { get => statusMsg; set { statusMsg = value; NotifyPropertyChanged(nameof(StatusMsg)); } }
        public Command SavePickupCommand { get; set; }

        void SavePickupClicked(object obj)
        {
            // The task is not awaited, so the command returns before validation and posting
            // complete.
            SavePickupAsync();
        }
        async Task SavePickupAsync()
        {
            if (!ValidEntry()) return;
            // The Pickup built next merges date and time: tomorrow 00:00 plus 14:00 gives tomorrow
            // at 14:00.
            StatusMsg = AppResources.Main_PleaseWait;

            // create the Pickup data
            Pickup pickup = new()               //posting Pickup JSON
            {
                NumberOfAWBs = Convert.ToInt32(NumberOfAWBs),
                PickupAddress = PickupAddress,
                Phone = Phone,
                ContactPerson = ContactPerson,
                PickupDate = PickupDate + PickupTime,
                ProductID = ProductID,
                CityID = CityID,
                Notes = Notes
            };

            SavePickupResponse response;
            // A session with a UserID above zero uses the signed-in API; anything else, including
            // a null CurUserData or Session, uses the free API.
            if (CurUserData != null && CurUserData.Session != null && CurUserData.Session.UserID > 0)
                response = await Main.SavePickupAPI(pickup);
            else
                response = await Main.SavePickupFreeAPI(pickup);

            // On error the server message replaces the please-wait status and the page stays open
            // for correction.
            if (response.HasError)
            {
                StatusMsg = response.ErrorMsg;
                return;
            }
            Main.ShowToast(AppResources.NewPickupPage_PickupSaved);
            await Application.Current.MainPage.Navigation.PopModalAsync(true);
        }

        bool ValidEntry()
        {
            // Checks run in order and stop at the first failure, so only one message shows at a
            // time and a missing field is reported before any length rule.
            if (string.IsNullOrEmpty(PickupAddress) || string.IsNullOrEmpty(ContactPerson) || string.IsNullOrEmpty(Phone) || !int.TryParse(NumberOfAWBs, out _))
            {
                StatusMsg = AppResources.Main_Error_AllRequired;
                return false;
            }
            if (PickupAddress.Length < 10)
            {
                StatusMsg = AppResources.Main_Error_Address1TooShort;
                return false;
            }
            if (ContactPerson.Length < 3)
            {
                StatusMsg = AppResources.Main_Error_NameTooShort;
                return false;
            }
            // Length counts characters, so a 10-character number such as 0123456789 is rejected.
            if (Phone.Length < 11)
            {
                StatusMsg = AppResources.Main_Error_ContactNo1TooShort;
                return false;
            }
            // check date between today and 3 days hence
            if (PickupDate.Date < DateTime.Now.Date || PickupDate.Date > DateTime.Now.Date.AddDays(3))
            {
                // Dates are compared without time, so today through today plus three days pass:
                // picked on day D, D+3 passes and D+4 fails.
                StatusMsg = AppResources.NewPickupPage_Error_DateRange;
                return false;
            }
            // check Pickup time between 10 am and 8.00pm
            if(PickupTime.TotalHours < 10 || PickupTime.TotalHours > 20)
            {
                // TotalHours includes minutes, so 20:00 gives 20 and passes while 20:30 gives 20.5
                // and fails; 10:00 is the earliest accepted time.
                StatusMsg = AppResources.NewPickupPage_Error_TimeRange;
                return false;
            }
            return true;
        }
    }
}

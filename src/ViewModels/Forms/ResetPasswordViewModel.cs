using TelriNor.Views.Forms;
using Xamarin.Forms;

namespace TelriNor.ViewModels.Forms
{
    /// <summary>
    /// Reset-password form: keeps the two passwords and opens the sign-up page; no reset call
    /// exists on the server.
    /// </summary>
    public class ResetPasswordViewModel : BaseViewModel
    {
        private string newPassword;
        private string confirmPassword;

        public ResetPasswordViewModel()
        {
            SignUpCommand = new Command(SignUpClicked);
        }

        public string NewPassword { get => newPassword; set { if (newPassword == value) return; newPassword = value; NotifyPropertyChanged(nameof(NewPassword)); } }
        public string ConfirmPassword { get => confirmPassword; set { if (confirmPassword == value) return; confirmPassword = value; NotifyPropertyChanged(nameof(ConfirmPassword)); } }
        public Command SignUpCommand { get; set; }

        void SignUpClicked(object obj)
        {
            Application.Current.MainPage.Navigation.PushModalAsync(new SignUpPage());
        }
    }
}

/*
 * Reaches the sign-up page from a fresh phone and checks four things: a complete registration
 * reaches the server's customer store, short or missing entries are rejected with resource-based
 * toasts, server errors appear as toasts, and the reset-password page binds its entries and opens
 * sign-up. Messages are looked up with Phone.Text, so the checks do not depend on translated
 * wording.
 */
using System.Linq;
using TelriNor.Host;
using TelriNor.ViewModels.Forms;
using TelriNor.Views.Forms;
using Xamarin.Forms;
using Xunit;

namespace TelriNor.Tests
{
    public class SignUpTests
    {
        /// <summary>
        /// These are valid entries for every field, and the validation test breaks one field at a
        /// time from this baseline.
        /// </summary>
        static readonly string[] Fill =
        {
            "type NameEntry Acme Stores", "type ContactpersonEntry Rami Nasser", "type ContactNo1Entry 0791234567",
            "type Address1Entry 9 Hill Road", "type UserNameEntry acme", "type PasswordEntry secret1",
        };

        static Phone AtSignUp()
        {
            var phone = new Phone();
            // Language 1 is picked and client code 25 is entered on the client page before the
            // login page offers the sign-up link.
            phone.Run("pick pkrLang 1", "type UsernameEntry 25", "tap btnLogin", "tap lblSignUp");
            Assert.Equal("SignUpPage", phone.Page);
            return phone;
        }

        [Fact]
        public void ARegistrationIsStoredAndClosesThePage()
        {
            using var phone = AtSignUp();
            phone.Run(Fill);
            phone.Run("tap cmdRegister");

            var customer = phone.Server.Customers.Single();
            Assert.Equal("Acme Stores", (string)customer["Name"]);
            Assert.Equal("Rami Nasser", (string)customer["ContactPerson"]);
            Assert.Equal("0791234567", (string)customer["ContactNo1"]);
            Assert.Equal("9 Hill Road", (string)customer["Address1"]);
            Assert.Equal("acme", (string)customer["UserName"]);
            Assert.Equal("secret1", (string)customer["Password"]);
            Assert.Contains("toast: " + Phone.Text("General_Success"), phone.Host.Events);
            Assert.Equal("LoginPage", phone.Page);

            // Both arrow.png and cmdLogin return to the login page without registering anyone.
            phone.Run("tap lblSignUp", "tap arrow.png");
            Assert.Equal("LoginPage", phone.Page);
            phone.Run("tap lblSignUp", "tap cmdLogin");
            Assert.Equal("LoginPage", phone.Page);
        }

        [Fact]
        public void TheEntriesAreCheckedBeforeTheServerAndItsErrorsAreShown()
        {
            using var phone = AtSignUp();
            void Says(string message) => Assert.Equal("toast: " + message, phone.Host.Events.Last());

            // The checks run in this order: all-required first, then address, contact number, user
            // name and password. The steps show the limits: 079123 is rejected and 0791234 passes,
            // acm is rejected and acme passes, 123 is rejected and 1234 passes.
            phone.Run("tap cmdRegister");
            Says(Phone.Text("Main_Error_AllRequired"));
            phone.Run(Fill);
            phone.Run("type Address1Entry 9", "tap cmdRegister");
            Says(Phone.Text("Main_Error_Address1TooShort"));
            phone.Run("type Address1Entry 9 Hill Road", "type ContactNo1Entry 079123", "tap cmdRegister");
            Says(Phone.Text("Main_Error_ContactNo1TooShort"));
            phone.Run("type ContactNo1Entry 0791234", "type UserNameEntry acm", "tap cmdRegister");
            Says(Phone.Text("SignUpPage_Error_UsernameTooShort"));
            phone.Run("type UserNameEntry acme", "type PasswordEntry 123", "tap cmdRegister");
            Says(Phone.Text("SignUpPage_Error_PasswordTooShort"));
            // No customer has been stored, so none of the rejected attempts was saved.
            Assert.Empty(phone.Server.Customers);

            // Demo already exists on the server, and its error text is shown word for word rather
            // than through a resource key.
            phone.Run("type PasswordEntry 1234", "type UserNameEntry Demo", "tap cmdRegister");
            Says("The user name 'Demo' is already taken.");
            Assert.Equal("SignUpPage", phone.Page);
            Assert.Empty(phone.Server.Customers);
        }

        [Fact]
        public void TheResetPasswordPageKeepsItsEntriesAndOpensTheSignUp()
        {
            using var phone = new Phone();
            // The reset page is pushed modally on the main thread instead of being reached by
            // taps.
            HostPlatform.RunOnMainThread(() => Application.Current.MainPage.Navigation.PushModalAsync(new ResetPasswordPage()));
            phone.Run("type NewPasswordEntry abcd1234", "type ConfirmNewPasswordEntry abcd1234");
            // The page's BindingContext is read to confirm that the typed text reached the view
            // model.
            var model = (ResetPasswordViewModel)phone.Host.CurrentPage.BindingContext;
            Assert.Equal("abcd1234", model.NewPassword);
            Assert.Equal("abcd1234", model.ConfirmPassword);

            phone.Run("tap Sign Up");
            Assert.Equal("SignUpPage", phone.Page);
        }
    }
}

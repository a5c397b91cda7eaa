/*
 * Shows a login page whose language picker offers Arabic and English, defaults the shared language
 * to Arabic when none is set, and loads a background image. The picker's change handler stores the
 * chosen language code and a matching field name in shared Main state and in Application
 * properties, then applies the new culture to relabel the page. bStartLoad keeps that handler idle
 * while the constructor sets the first selection.
 */
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Essentials;
using System.Globalization;
using TelriNor.Shared;
using TelriNor.Models;
using Syncfusion.XForms.ComboBox;
using System.Collections.Generic;

namespace TelriNor.Views.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        private bool bStartLoad;
        public LoginPage()
        {
            bStartLoad = true;
            InitializeComponent();
            List<Language> languages = new List<Language>();
            Language lang = new Language { LanguageID = "ar", LanguageName = "اللغة العربية" };
            languages.Add(lang);
            lang = new Language { LanguageID = "en", LanguageName = "English" };
            languages.Add(lang);
            pkrLang.DataSource = languages;
            pkrLang.DisplayMemberPath = "LanguageName";

            // With no language set, both the language and its matching field name are defaulted
            // and stored together, so later reads see the same pair.
            if (Main.CurrentLanguage == null || Main.CurrentLanguage == "")
            {
                Main.CurrentLanguage = "ar";
                Main.fldName = "fNameA";
                Application.Current.Properties["currentLanguage"] = Main.CurrentLanguage;
                Application.Current.Properties["fldName"] = Main.fldName;
            }
            // Picks the list entry whose code equals the current language; Find returns null when
            // the code is neither "ar" nor "en".
            pkrLang.SelectedItem = languages.Find((Language lng) => { return lng.LanguageID == Main.CurrentLanguage; });
            bStartLoad = false;

            // Any exception while building the Uri or the image source is caught here, and the
            // page keeps no background.
            try
            {
                var backgroundUrl = Main.BackgroundUrl;
                if (backgroundUrl == null || backgroundUrl == "")
                {
                    // A company path is built only when CompanyID is positive; otherwise
                    // backgroundUrl stays empty and no image is set.
                    backgroundUrl = Main.CompanyID > 0 ? "https://assets.example/ClientsJSON/ClientImages/" + Main.CompanyID.ToString() + "/background.png" : "";
                }
                if (backgroundUrl != "")
                {
                    BackgroundImageSource = ImageSource.FromUri(new Uri(backgroundUrl));
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Builds a CultureInfo from the language code and points the resource class at it, so each
        /// text read below comes from that culture; raising PageDirection lets bindings on it
        /// refresh.
        /// </summary>
        private void ApplyNewCulture()
        {
            try
            {
                Main.currentCulture = new CultureInfo(Main.CurrentLanguage);
                TelriNor.Resources.AppResources.Culture = Main.currentCulture;

                btnLogin.Text = TelriNor.Resources.AppResources.LoginPage_btnLogin;
                UsernameEntry.Placeholder = TelriNor.Resources.AppResources.LoginPage_Username;
                PasswordEntry.Placeholder = TelriNor.Resources.AppResources.LoginPage_Password;
                lblTitle.Text = TelriNor.Resources.AppResources.LoginPage_lblTitle;
                lblDescription.Text = TelriNor.Resources.AppResources.LoginPage_lblDescription;
                lblContactUs.Text = TelriNor.Resources.AppResources.LoginPage_lblContactUs;
                lblAboutUs.Text = TelriNor.Resources.AppResources.LoginPage_lblAboutUs;
                lblNewPickup.Text = TelriNor.Resources.AppResources.Main_SchedulePickup;
                lblChangeCompany.Text = TelriNor.Resources.AppResources.Login_ChangeComapny;
                lblSignUp.Text = TelriNor.Resources.AppResources.LoginPage_lblSignUp;
                ((TelriNor.ViewModels.BaseViewModel)BindingContext).NotifyPropertyChanged("PageDirection");
            }
            catch (Exception ex)
            {

            }
        }
        private void pkrLang_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
            try
            {
                // Returns without saving anything while the page loads or no item is selected.
                if (bStartLoad || pkrLang.SelectedIndex < 0)
                    return;
                Main.CurrentLanguage = ((Language)pkrLang.SelectedItem).LanguageID;
                // Any code other than "ar" maps to "fName"; for example, "en" gives "fName".
                if (Main.CurrentLanguage == "ar")
                {
                    Main.fldName = "fNameA";
                }
                else
                {
                    Main.fldName = "fName";
                }
                Application.Current.Properties["currentLanguage"] = Main.CurrentLanguage;
                Application.Current.Properties["fldName"] = Main.fldName;


                // Runs after the settings are stored, so the labels switch to the newly selected
                // culture.
                ApplyNewCulture();
            }
            catch (Exception ex)
            {

            }
        }
    }
}

/*
 * Lets the user pick Arabic or English for the client-ID page. The choice is stored in the static
 * Main fields and in Application.Current.Properties, and the page's texts are reloaded from
 * AppResources in that culture. The constructor fills the combo box, defaults the language to
 * Arabic and selects the matching item. The selection handler then records the new language and
 * calls ApplyNewCulture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TelriNor.Models;
using TelriNor.Resources;
using TelriNor.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace TelriNor.Views.Forms
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClientIDPage : ContentPage
    {
        /// <summary>
        /// Set true only while the constructor runs.
        /// </summary>
        bool bStartLoad; //prevent StartInitialize event in the Language Combo Items
        public ClientIDPage()
        {
            bStartLoad = true;
            this.InitializeComponent();
            var languages = new List<Language>();
            Language lang = new Language { LanguageID = "ar", LanguageName = "اللغة العربية"};
            languages.Add(lang);
            lang = new Language { LanguageID = "en", LanguageName = "English" };
            languages.Add(lang);
            pkrLang.DataSource = languages;
            pkrLang.DisplayMemberPath = "LanguageName";

            // An unset or empty language defaults to Arabic, always paired with the "fNameA" field
            // name.
            if (Main.CurrentLanguage == null || Main.CurrentLanguage == "")
            {
                Main.CurrentLanguage = "ar";
                Main.fldName = "fNameA";

                Application.Current.Properties["currentLanguage"] = Main.CurrentLanguage;
                Application.Current.Properties["fldName"] = Main.fldName;
            }

            // Find returns null if CurrentLanguage matches neither "ar" nor "en", which leaves no
            // item selected.
            pkrLang.SelectedItem = languages.Find(lng => lng.LanguageID == Main.CurrentLanguage);
            bStartLoad = false;
        }

        private void ApplyNewCulture()
        {
            try //for prevent runtime error
            {
                // An unknown culture name makes the CultureInfo constructor throw, and the catch
                // below discards the error, leaving the texts unchanged.
                Main.currentCulture = new CultureInfo(Main.CurrentLanguage);
                AppResources.Culture = Main.currentCulture;
                this.btnLogin.Text = AppResources.ClientIDPage_btnLogin;
                this.UsernameEntry.Placeholder = AppResources.ClientIDPage_ClientID;
                this.lblTitle.Text = AppResources.ClientIDPage_lblTitle;
                this.lblDescription.Text = AppResources.ClientIDPage_lblDescription;
            }
            catch (Exception) { }
        }
     
        private void pkrLang_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
            try
            {
                // Returns when nothing is selected (SelectedIndex is -1); the flag is overwritten
                // with that test's result.
                if (bStartLoad = pkrLang.SelectedIndex < 0) return;
                Main.CurrentLanguage = ((Language)pkrLang.SelectedItem).LanguageID;
                // Every language except "ar" uses "fName"; "en", for example, maps to "fName".
                if (Main.CurrentLanguage == "ar") { Main.fldName = "fNameA"; } else { Main.fldName = "fName"; }

                Application.Current.Properties["currentLanguage"] = Main.CurrentLanguage;
                Application.Current.Properties["fldName"] = Main.fldName;
               
                ApplyNewCulture();
            }
            catch (Exception) { }
        }
    }
}

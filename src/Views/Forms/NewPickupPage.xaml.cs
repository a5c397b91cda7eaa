using System;
using Syncfusion.XForms.Buttons;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TelriNor.Views.Forms
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewPickupPage : ContentPage
    {
        public NewPickupPage()
        {
            InitializeComponent();
            // Use CompanyID as ImageID for background
            try
            {
                string url = TelriNor.Shared.Main.BackgroundUrl;
                if (url == null || url == "")
                {
                    // With no configured URL and a positive CompanyID, the image path is built
                    // from that ID; otherwise url stays empty and no background is set.
                    url = TelriNor.Shared.Main.CompanyID > 0 ? "https://images.example/ClientsJSON/ClientImages/" + TelriNor.Shared.Main.CompanyID.ToString() + "/background.png" : "";
                }
                if (url != "")
                {
                    // new Uri throws on a malformed address; the empty catch then leaves the page
                    // without a background instead of failing construction.
                    this.BackgroundImageSource = ImageSource.FromUri(new Uri(url));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

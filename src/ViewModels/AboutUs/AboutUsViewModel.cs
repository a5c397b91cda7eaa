using System;
using TelriNor.Models;
using TelriNor.Shared;
using Xamarin.Essentials;

namespace TelriNor.ViewModels.AboutUs
{
    /// <summary>
    /// About page: the company's logo and free info, and the app's version.
    /// </summary>
    public class AboutUsViewModel : BaseViewModel
    {
        public Uri CompanyLogo => new Uri(Main.LogoUrl);
        public string ProductVersion => VersionTracking.CurrentVersion;
        public FreeInfo FreeInfo => Main.FreeInfo;
    }
}

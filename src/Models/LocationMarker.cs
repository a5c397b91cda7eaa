/*
 * Map marker subclass that adds pin and close image strings and branch contact details. Preserve
 * keeps all of its members through linking.
 */
using Syncfusion.SfMaps.XForms;
using Xamarin.Forms.Internals;

namespace TelriNor.Models
{
    [Preserve(AllMembers = true)]
    public class LocationMarker : MapMarker
    {
        public string PinImage { set; get; }
        public string Header { set; get; }
        public string BranchAddress { set; get; }
        public string EmailId { set; get; }
        public string PhoneNumber { set; get; }
        public string CloseImage { set; get; }

    }
}

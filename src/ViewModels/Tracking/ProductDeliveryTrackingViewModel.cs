using TelriNor.Models;
using TelriNor.Shared;
using Xamarin.Forms;

namespace TelriNor.ViewModels.Tracking
{
    /// <summary>
    /// Tracking page: the shipment whose details were loaded last, and the call to its runner.
    /// </summary>
    public class ProductDeliveryTrackingViewModel : BaseViewModel
    {
        public ProductDeliveryTrackingViewModel()
        {
            CallRunnerClickedCommand = new Command(CallRunnerClicked);
        }

        public ShipmentInfo CurShipmentInfo => Main.ShipmentInfo;
        public Command CallRunnerClickedCommand { get; set; }

        void CallRunnerClicked(object obj)
        {
            if (CurShipmentInfo.CanCallRunner)
                Main.PlacePhoneCall(CurShipmentInfo.RunnerMobile);
        }
    }
}

using System.Collections.Generic;
using TelriNor.ViewModels.ShipmentsDetails;
using Xamarin.Forms;

namespace TelriNor.Models
{
    /// <summary>
    /// One summary card of the dashboard; ShipmentType is the list the card opens, null for the
    /// money cards.
    /// </summary>
    public class DashboardCard
    {
        public string Category { get; set; }
        public string CategoryValue { get; set; }
        public Color BackgroundGradientStart { get; set; }
        public Color BackgroundGradientEnd { get; set; }
        public List<object> ChartData { get; set; } = new List<object>();
        public MyAddressViewModel.ShipmentTypes? ShipmentType { get; set; }
    }
}

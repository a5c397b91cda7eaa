using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using TelriNor.Models;
using TelriNor.Shared;
using Xamarin.Forms;

namespace TelriNor.ViewModels.ShipmentsDetails
{
    /// <summary>
    /// Shipment list of one type: loads the shipments when the type is set and filters the grid's
    /// rows by the search text.
    /// </summary>
    public class MyAddressViewModel : BaseViewModel
    {
        public enum ShipmentTypes { All, Delivered, Returned, Processing }

        private ShipmentTypes shipmentType;
        private ObservableCollection<ShipmentInfo> shipments = new ObservableCollection<ShipmentInfo>();
        private string filterText;

        // Set by the page; runs after each change of FilterText so the grid re-applies the filter.
        public Action filterTextChanged;

        public MyAddressViewModel()
        {
            BackCommand = new Command(BackClicked);
        }

        public ShipmentTypes ShipmentType { get => shipmentType; set { shipmentType = value; NotifyPropertyChanged(nameof(ShipmentType)); LoadShipments(); } }
        public ObservableCollection<ShipmentInfo> Shipments { get => shipments; set { shipments = value; NotifyPropertyChanged(nameof(Shipments)); } }
        public string FilterText { get => filterText; set { filterText = value; NotifyPropertyChanged(nameof(FilterText)); filterTextChanged?.Invoke(); } }
        public Command BackCommand { get; set; }

        async Task LoadShipments()
        {
            var inquiry = new ShipmentInquiry();
            ShipmentInfos result = await (ShipmentType switch
            {
                ShipmentTypes.Delivered => Main.GetShipmentsDelivered(inquiry),
                ShipmentTypes.Returned => Main.GetShipmentsReturned(inquiry),
                ShipmentTypes.Processing => Main.GetShipmentsProcessing(inquiry),
                _ => Main.GetShipmentsAll(inquiry),
            });
            // A failed call gives null, which leaves the list empty.
            if (result?.Shipments != null)
                Shipments = new ObservableCollection<ShipmentInfo>(result.Shipments);
        }

        public bool FilterRecords(object o)
        {
            if (string.IsNullOrEmpty(FilterText)) return true;
            var s = (ShipmentInfo)o;
            return new[] { s.AWB, s.ConsigneeName, s.ToAddress, s.ToCity, s.Telephone, s.Mobile, s.StatusName }
                .Any(v => v != null && v.IndexOf(FilterText, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        void BackClicked(object obj)
        {
            Application.Current.MainPage.Navigation.PopModalAsync();
        }
    }
}

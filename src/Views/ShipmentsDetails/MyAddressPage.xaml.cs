/*
 * Shows shipments of one type in a data grid, filters them through the view model, and acts on the
 * row the user swipes. The view model calls back into the page when its filter changes. A swipe
 * stores the row, and the track or complaint button then uses and clears it. A button does nothing
 * unless a swipe with a row index above zero came first.
 */
using System;
using TelriNor.Models;
using TelriNor.ViewModels.ShipmentsDetails;
using TelriNor.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelriNor.Views.Tracking;
using Syncfusion.Data.Extensions;
using TelriNor.Shared;
using Syncfusion.Data;
using Syncfusion.SfDataGrid.XForms;
using SwipeEndedEventArgs = Syncfusion.SfDataGrid.XForms.SwipeEndedEventArgs;

namespace TelriNor.Views.ShipmentsDetails
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MyAddressPage : ContentPage
	{
        MyAddressViewModel viewModel;
        ShipmentInfo SwipedShipment;
        int SwipedRowIndex;
        public MyAddressPage(MyAddressViewModel.ShipmentTypes shipmentType)
		{
            // The callback is wired before BindingContext and InitializeComponent, so the page is
            // subscribed before the bindings are applied.
            viewModel = new MyAddressViewModel
            {
                filterTextChanged = this.OnFilterChanged,
                ShipmentType = shipmentType,
            };
            BindingContext = viewModel;
            InitializeComponent();

        }
        private void OnFilterChanged()
        {
            // Until the grid has a view there is nothing to filter, so the change is skipped.
            if (dataGrid.View != null)
            {
                dataGrid.View.Filter = viewModel.FilterRecords;
                dataGrid.View.RefreshFilter();
            }
        }

        private void dataGrid_SwipeEnded(object sender, SwipeEndedEventArgs e)
        {
            // Kept until a button uses it.
            SwipedShipment = (ShipmentInfo)e.RowData;
            SwipedRowIndex = e.RowIndex;
        }

        private async void BtnTrack_Clicked(object sender, EventArgs e)
        {
            if(SwipedShipment != null && SwipedRowIndex > 0)
            {
                // The page opens only when the details call reports success. The swipe state is
                // cleared either way.
                if (await Main.GetShipmentDetailsAPI(SwipedShipment.AWB))
                {
                    Application.Current.MainPage.Navigation.PushModalAsync(new ProductDeliveryTrackingPage());
                }
                dataGrid.ResetSwipeOffset();
                SwipedShipment = null;
                SwipedRowIndex = 0;
            }
        }

        private void BtnComplaint_Clicked(object sender, EventArgs e)
        {
            if (SwipedShipment != null && SwipedRowIndex > 0)
            {
                // Only the swipe is reset and the stored row cleared.
                dataGrid.ResetSwipeOffset();
                SwipedShipment = null;
                SwipedRowIndex = 0;
            }
        }
    }
}

/*
 * Shipment search criteria. The constructor sets AWBs and REFs to empty strings, PickupNo to 0,
 * and both FromDate and ToDate to today's local date at midnight.
 */
using System;

namespace TelriNor.Models
{
    public class ShipmentInquiry
    {
        public ShipmentInquiry()
        {
            AWBs = "";
            REFs = "";
            PickupNo = 0;
            FromDate = DateTime.Now.Date;
            ToDate = DateTime.Now.Date;
        }

        public string AWBs { get; set; }
        public string REFs { get; set; }
        public int PickupNo { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}

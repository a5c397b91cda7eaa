/*
 * Wraps a shipment list that is null until assigned.
 */
using System.Collections.Generic;

namespace TelriNor.Models
{
    public class ShipmentInfos
    {
        public List<ShipmentInfo> Shipments { get; set; }
    }
}

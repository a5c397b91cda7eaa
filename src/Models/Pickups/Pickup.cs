/*
 * Plain data holder for a pickup request. PickupDate has no default, so an unset date is
 * DateTime.MinValue.
 */
using System;

namespace TelriNor.Models.Pickups
{
    public class Pickup
    {
        public int NumberOfAWBs { get; set; }
        public string PickupAddress { get; set; }
        public string Phone { get; set; }
        public string ContactPerson { get; set; }
        public DateTime PickupDate { get; set; }
        public int ProductID { get; set; }
        public int CityID { get; set; }
        public string Notes { get; set; }
    }
}

/*
 * Adds the saved pickup and its ID to the error-flag response.
 */
using TelriNor.Models;

namespace TelriNor.Models.Pickups
{
    public class SavePickupResponse : Response
    {
        public int PickupID { get; set; }
        public Pickup Pickup { get; set; }
    }
}

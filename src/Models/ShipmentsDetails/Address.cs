/*
 * Named address entry with a type, a location and a contact number, all strings; Preserve keeps
 * its members through linking.
 */
using Xamarin.Forms.Internals;

namespace TelriNor.Models.ShipmentsDetails
{
    [Preserve(AllMembers = true)]
    public class Address
    {
        public string Name { get; set; }
        public string AddressType { get; set; }
        public string Location { get; set; }
        public string ContactNumber { get; set; }
    }
}

/*
 * Describes one shipment for display: consignee and destination, status and reason, payment state,
 * runner contacts and tracking history. The only constructor fills eight core fields. The rest,
 * including the Tracking list, stay null, false or 0 until set afterwards. Preserve keeps all
 * members through linking.
 */
using System.Collections.Generic;
using Xamarin.Forms.Internals;

namespace TelriNor.Models
{
    [Preserve(AllMembers = true)]
    public class ShipmentInfo
    {
        public string AWB { get; set; }
        public string ConsigneeName { get; set; }
        public string ToAddress { get; set; }
        public string ToCity { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string StatusName { get; set; }
        public string ReasonName { get; set; }
        public string Recipient { get; set; }
        public string RecipientName { get; set; }
        public bool IsPaid { get; set; }
        /// <summary>
        /// Ten generic string slots that the constructor never sets.
        /// </summary>
        public string Data1 { get; set; }
        public string Data2 { get; set; }
        public string Data3 { get; set; }
        public string Data4 { get; set; }
        public string Data5 { get; set; }
        public string Data6 { get; set; }
        public string Data7 { get; set; }
        public string Data8 { get; set; }
        public string Data9 { get; set; }
        public string Data10 { get; set; }

        public bool CanCallRunner { get; set; }

        public string RunnerTelephone1 { get; set; }

        public string RunnerTelephone2 { get; set; }
        public string RunnerMobile { get; set; }
        public int StatusID { get; set; }
        public List<History> Tracking { get; set; }

        /// <summary>
        /// There is no parameterless constructor, so every new instance must pass these eight
        /// values. StatusID is not set here, so it stays 0 even though StatusName is given.
        /// </summary>
        public ShipmentInfo(string awbNo, string name, string address, string city, string telephone, string mobile, string status,bool paid)
        {
            AWB = awbNo;
            ConsigneeName = name;
            ToAddress = address;
            ToCity = city;
            Telephone = telephone;
            Mobile = mobile;
            StatusName = status;
            IsPaid = paid;
        }
    }
}

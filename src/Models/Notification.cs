/*
 * Plain data holder for one shipment notification, combining consignee, status, runner and reason
 * details. CanCallRunner, IsVisibleReason and IsVisibleRecipient are plain flags set by whoever
 * fills the object; nothing here derives them from the phone, reason or recipient fields.
 */
namespace TelriNor.Models
{
    public class Notification
    {
        public int Serial { get; set; }
        public string AWB { get; set; }
        public string ConsigneeName { get; set; }
        public string ConsigneePhone { get; set; }
        public int ClientID { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public int StatusID { get; set; }
        public string StatusName { get; set; }
        public int RunnerID { get; set; }
        public string RunnerName { get; set; }
        public string RunnerPhone { get; set; }
        public bool CanCallRunner { get; set; }
        public double COD { get; set; }
        public string ReasonName { get; set; }
        public string RecipientName { get; set; }
        public bool IsVisibleReason { get; set; }
        public bool IsVisibleRecipient { get; set; }

    }
}

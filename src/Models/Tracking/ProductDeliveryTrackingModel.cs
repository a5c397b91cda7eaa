/*
 * One tracking step read through data-contract serialization. Setting Status also updates
 * ProgressStatus, including when a serializer calls the setter. Data members use the listed names,
 * with "StepStatus" feeding Status and "orderdate" feeding OrderDate. ProgressStatus has no
 * DataMember attribute, so it is outside the contract and is only derived from Status.
 */
using System.Runtime.Serialization;

using Syncfusion.XForms.ProgressBar;
using Xamarin.Forms.Internals;

namespace TelriNor.Models.Tracking
{
    [Preserve(AllMembers = true)]
    [DataContract]
    public class ProductDeliveryTrackingModel 
    {
        [DataMember(Name = "StatusName")]
        public string StatusName { get; set; }
        [DataMember(Name = "ReasonName")]
        public string ReasonName { get; set; }
        [DataMember(Name = "Recipient")]
        public string Recipient { get; set; }
        [DataMember(Name = "RecipientName")]
        public string RecipientName { get; set; }

        private string stepStatus;
        [DataMember(Name = "StepStatus")]
        public string Status
        {
            get
            {
                return stepStatus;
            }

            set
            {
                stepStatus = value;

                // Null leaves ProgressStatus unchanged. Otherwise exact matches give InProgress or
                // Completed, and any other string, such as "done", gives NotStarted.
                if (stepStatus != null)
                {
                    ProgressStatus = this.Status == "InProgress" ?
                        StepStatus.InProgress : this.Status == "Completed" ?
                        StepStatus.Completed : StepStatus.NotStarted;
                }
            }
        }

        public StepStatus ProgressStatus { get; set; }

        [DataMember(Name = "AuditDate")]
        public string AuditDate { get; set; }
        [DataMember(Name = "orderdate")]
        public string OrderDate { get; set; }
    }
}

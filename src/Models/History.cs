/*
 * One tracking history entry for a shipment. Its StepStatus getter uses the ProgressStatus string
 * when that is non-null; otherwise it returns the last value assigned to StepStatus.
 */
using Syncfusion.XForms.ProgressBar;

namespace TelriNor.Models
{
    public class History
    {
        public string AWB { get; set; }
        public string AuditDate { get; set; }
        public string StatusName { get; set; }
        public string ReasonName { get; set; }
        public string Recipient { get; set; }
        public string RecipientName { get; set; }

        private StepStatus stepStatus;

        public StepStatus StepStatus
        {
            get
            {
                if (ProgressStatus != null)
                {
                    // Matching is exact and case-sensitive: "InProgress" and "Completed" map to
                    // those states, while any other non-null string, such as "done" or "", gives
                    // NotStarted and overrides any assigned StepStatus.
                    return ProgressStatus == "InProgress" ?
                            StepStatus.InProgress :
                            ProgressStatus == "Completed" ?
                                StepStatus.Completed : StepStatus.NotStarted;
                }
                else
                    return stepStatus;
            }
            set
            {
                stepStatus = value;
            }
        }

        public string ProgressStatus { get; set; }
    }
}

/*
 * Groups a shipment summary: overall counts by state, a list of named counts of returns by reason,
 * and payment totals. The constructor creates only ReturnedReasons, as an empty list; MainSummary
 * and Payments stay null until assigned.
 */
using System.Collections.Generic;

namespace TelriNor.Models
{
    public class ShimpmentsSummary
    {
        public ShimpmentsSummary()
        {
            ReturnedReasons = new List<ReturnedReason>();
        }
        public MainSummary MainSummary { get; set; }
        public List<ReturnedReason> ReturnedReasons { get; set; }
        public PaymentData Payments { get; set; }
    }

    public class MainSummary
    
    {
        public int AllShimpments { get; set; }
        public int Delivered { get; set; }
        public int Returned { get; set; }
        public int Processing { get; set; }
    }

    public class ReturnedReason
    {
        public string ReasonName { get; set; }
        public int ReasonValue { get; set; }
    }

    /// <summary>
    /// Values are stored as given, and nothing here checks that Balance equals TotalValue minus
    /// PaidValue.
    /// </summary>
    public class PaymentData
    {
        public double TotalValue { get; set; }
        public double PaidValue { get; set; }
        public double Balance { get; set; }
        public int PaidShipments { get; set; }
        public int UnPaidShipments { get; set; }
    }
}

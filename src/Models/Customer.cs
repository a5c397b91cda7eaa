/*
 * Plain data holder for a customer account, holding contact, login, payment and monthly volume
 * fields with no logic. CashPayment and BankPayment are independent flags, so both, either or
 * neither may be true, and no code here ties the bank fields to BankPayment.
 */
namespace TelriNor.Models
{
    public class Customer
    {
        public int CustomerID { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public string ContactPerson { get; set; }
        public string ContactNo1 { get; set; }
        public string ContactNo2 { get; set; }
        public string ContactNo3 { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public bool CashPayment { get; set; }
        public bool BankPayment { get; set; }
        public string BankName { get; set; }
        public string BankAccount { get; set; }
        public string SwiftCode { get; set; }
        public int MonthlyAWBs { get; set; }
    }
}

/*
 * Plain data holder for a client's account profile: identity, contacts, addresses, city and
 * product IDs, payment options and display names. It has no logic, so the cash and bank flags are
 * independent and nothing ties the bank fields to BankPayment. It shares many fields with
 * Customer, but the two types are unrelated in code.
 */
namespace TelriNor.Models
{
    public class UserInfo
    {
        public int ClientID { get; set; }
        public string ClientName { get; set; }
        public string AccountNo { get; set; }
        public string ContactPerson { get; set; }
        public string ContactNo { get; set; }
        public string ContactNo2 { get; set; }
        public string ContactNo3 { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Prefix { get; set; }
        public int CityID { get; set; }
        public int ProductID { get; set; }
        public string Email { get; set; }
        public bool CashPayment { get; set; }
        public bool BankPayment { get; set; }
        public string BankName { get; set; }
        public string BankAccount { get; set; }
        public string SwiftCode { get; set; }
        public int MonthlyAWBs { get; set; }
        public string DisplayName { get; set; }
        public string WebUserName { get; set; }
    }
}

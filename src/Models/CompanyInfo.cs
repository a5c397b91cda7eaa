/*
 * Plain data holder for a company's contact and display details. Every field is a string with no
 * default, so any of them can be null until set.
 */
namespace TelriNor.Models
{
    public class CompanyInfo
    {
        public string CompanyName { get; set; }
        public string CompanyDescription { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Tel1 { get; set; }
        public string Tel2 { get; set; }
        public string Tel3 { get; set; }
        public string WebSite { get; set; }
        public string EmailId { get; set; }
        public string LogoImage { get; set; }
    }
}

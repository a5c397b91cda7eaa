/*
 * Adds the saved customer to the base error-flag response.
 */
namespace TelriNor.Models
{
    public class SaveCustomerResponse : Response
    {
        public Customer Customer
        { get; set; }
    }
}

/*
 * Base reply that carries an error flag and its message.
 */
namespace TelriNor.Models
{
    public class Response
    {
        public bool HasError { get; set; }
        public string ErrorMsg { get; set; }
    }
}

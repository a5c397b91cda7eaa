/*
 * Bundles the session, user details and shipment summary; only the summary starts non-null,
 * created by the constructor.
 */
using TelriNor.Interface;

namespace TelriNor.Models
{
    public class UserData
    {
        public UserData()
        {
            ShimpmentsSummary = new ShimpmentsSummary();
        }
        public Session Session { get; set; }
        public UserInfo UserInfo { get; set; }
        public ShimpmentsSummary ShimpmentsSummary { get; set; }
    }
}

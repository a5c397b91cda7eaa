/*
 * Holds one client's API settings. The constructor sets the ID to 0, the name and both API parts
 * to empty strings and ApiVersion to 4; Logo, Background and RepoClientUrl stay null.
 */
namespace TelriNor.Models
{
    public class Client
    {
        public Client()
        {
            ClientID = 0;
            CompanyName = "";
            APIHost = "";
            APIPath = "";
            ApiVersion = 4;
        }

        public int ClientID { get; set; }
        public string CompanyName { get; set; }
        public string APIHost { get; set; }
        public string APIPath { get; set; }
        /// <summary>
        /// Rebuilt on each read by joining APIHost and APIPath with no separator, so host "a" and
        /// path "b" give "ab".
        /// </summary>
        public string BaseUrl
        { 
            get 
            {
                return APIHost + APIPath;
            }
        }
        public int ApiVersion { get; set; }
        public string Logo { get; set; }
        public string Background { get; set; }
        public bool IsSubscription { get; set; }
        public string RepoClientUrl { get; set; }
    }
}

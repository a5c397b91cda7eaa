using SQLite;
using System;

namespace TelriNor.Models
{
    /// <summary>
    /// Stored in SQLite with SessionID as key; inserting a second row with the same SessionID
    /// conflicts. AccessToken is stored as given; Password is kept in memory only.
    /// </summary>
    public class Session
    {
        [PrimaryKey]
        public int SessionID { get; set; }
        public int UserID { get; set; }
        public int ClientID { get; set; }
        public DateTime LoginTime { get; set; }
        public bool IsActive { get; set; }
        public string AccessToken { get; set; }
        [Ignore]
        public string Password { get; set; }
        public string Username { get; set; }
    }
}

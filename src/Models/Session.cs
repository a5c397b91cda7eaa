using SQLite;
using System;

namespace TelriNor.Models
{
    /// <summary>
    /// Stored in SQLite with SessionID as key; inserting a second row with the same SessionID
    /// conflicts. Password and AccessToken are stored as given.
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
        public string Password { get; set; }
        public string Username { get; set; }
    }
}

namespace TelriNor.Models
{
    /// <summary>
    /// Body of ClientUsers/V4/UpdateTokenFCM: the user and the device's push token.
    /// </summary>
    public class V4ClientUser
    {
        public int UserID { get; set; }
        public string TokenFCM { get; set; }
    }
}

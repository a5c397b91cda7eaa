/*
 * Pairs a language identifier string with its display name.
 */
namespace TelriNor.Models
{
    public class Language
    {
        public string LanguageID { get; set; }
        public string LanguageName { get; set; }
    }
}

namespace TelriNor.Shared
{
    /// <summary>
    /// Fixed values of the app's saved settings: the default language and its name field.
    /// </summary>
    public static class Constants
    {
        public static class Language
        {
            public const string Arabic = "ar";
        }

        public static class ColProperties
        {
            public const string fNameA = "fNameA";
        }
    }
}

namespace Version
{
    /// <summary>
    /// Version parts are kept as strings so they can be joined into a version text directly.
    /// </summary>
    class Constant
    {
        public const string VERSION_MAJOR = "1";
        public const string VERSION_MINOR = "0";
        public const string VERSION_PATCH = "0";
        public const string VERSION_BUILD = "0";
        public const string COPYRIGHT_YEAR_STR = "2025";
    }
}

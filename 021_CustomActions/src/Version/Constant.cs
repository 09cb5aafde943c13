namespace Version
{
    /// <summary>
    /// These are const, so their values are compiled into every referencing assembly, and all of
    /// them need a rebuild after a change.
    /// </summary>
    class Constant
    {
        public const string VERSION_MAJOR = "3";
        public const string VERSION_MINOR = "24";
        public const string VERSION_PATCH = "2";
        public const string VERSION_BUILD = "55533";
        public const string COPYRIGHT_YEAR_STR = "2026";
    }
}

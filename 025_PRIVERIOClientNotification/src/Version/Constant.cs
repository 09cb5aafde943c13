namespace Version
{
    internal class Constant
    {
        /// <summary>
        /// Being const, each value is copied into the code that uses it when that code is compiled.
        /// </summary>
        public const string VERSION_MAJOR = "3";
        public const string VERSION_MINOR = "24";
        public const string VERSION_PATCH = "1";
        public const string VERSION_BUILD = "52621";
        public const string COPYRIGHT_YEAR_STR = "2026";
        public const string COMMIT_HASH_STR = "0000";
    }
}

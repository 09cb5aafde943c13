/*
 * Keeps the version parts and build metadata as string constants that are visible only inside this
 * assembly; Config imports this namespace.
 */
namespace Version
{
    internal class Constant
    {
        public const string VERSION_MAJOR    = "3";
        public const string VERSION_MINOR    = "24";
        public const string VERSION_PATCH    = "1";
        public const string VERSION_BUILD    = "52621";
        public const string COPYRIGHT_YEAR_STR = "2026";
        public const string COMMIT_HASH_STR    = "0000";
    }
}

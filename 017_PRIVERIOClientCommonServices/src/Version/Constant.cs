namespace Version;

/// <summary>
/// Build time constant definitions
/// </summary>
internal class Constant
{
    /// <summary>
    /// Major version number
    /// </summary>
    public const string VERSION_MAJOR = "3";
    /// <summary>
    /// Minor version number
    /// </summary>
    public const string VERSION_MINOR = "24";
    /// <summary>
    /// Patch version number
    /// </summary>
    public const string VERSION_PATCH = "1";
    /// <summary>
    /// Build version number
    /// </summary>
    public const string VERSION_BUILD = "52621";
    /// <summary>
    /// Build stamp values kept as strings beside the version numbers.
    /// </summary>
    public const string COPYRIGHT_YEAR_STR = "2026";
    public const string COMMIT_HASH_STR = "0000";
}

namespace Version;

/// <summary>
/// Build identity constants; every part, including the numeric ones, is held as a string.
/// </summary>
internal class Constant
{
    public const string VERSION_MAJOR = "3";

    public const string VERSION_MINOR = "24";

    public const string VERSION_PATCH = "2";

    public const string VERSION_BUILD = "55527";

    public const string COPYRIGHT_YEAR_STR = "2026";

    public const string COMMIT_HASH_STR = "4e272e094d7725e0e4fb31c46a1629c4ef5b3e00";
} // Constant

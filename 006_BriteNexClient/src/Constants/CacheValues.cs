namespace BriteNex.Client.Constants;

/// <summary>
/// Cache-related constants.
/// </summary>
internal static class CacheValues
{
    /// <summary>
    /// Cache file extension.
    /// </summary>
    internal const string CacheFileExtension = ".cache";

    /// <summary>
    /// Cache file pattern for searching.
    /// </summary>
    internal const string CacheFilePattern = "*" + CacheFileExtension;
}

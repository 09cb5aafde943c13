namespace BriteNex.Client.Constants;

/// <summary>
/// File size constants in bytes.
/// </summary>
public static class FileSizes
{
    /// <summary>
    /// Two megabytes in bytes.
    /// </summary>
    public const int TwoMb = 2 * 1024 * 1024;
}

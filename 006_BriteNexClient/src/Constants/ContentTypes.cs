namespace BriteNex.Client.Constants;

/// <summary>
/// HTTP content type constants.
/// </summary>
internal static class ContentTypes
{
    /// <summary>
    /// Multipart form data content type.
    /// </summary>
    internal const string MultiPart = "multipart/form-data";

    /// <summary>
    /// JSON content type.
    /// </summary>
    internal const string ApplicationJson = "application/json";
}

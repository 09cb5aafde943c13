namespace BriteNex.Client.Constants;

/// <summary>
/// HTTP Archive 1.2 format constants and helpers for recording SDK HTTP traffic.
/// </summary>
internal static class HarConstants
{
   /// <summary>Name reported in the HAR creator block.</summary>
    internal const string ClientName = "BriteNex.Client";

    /// <summary>
    /// Fallback version used when the package version cannot be resolved from
    /// assembly metadata.
    /// </summary>
    internal const string FallbackClientVersion = "1.0.0";

    /// <summary>HAR specification version.</summary>
    internal const string SpecVersion = "1.2";

    /// <summary>HTTP version assumed for recorded requests.</summary>
    internal const string HttpVersion = "HTTP/1.1";

    /// <summary>
    /// Indicates an unknown body size, e.g. when
    /// HttpContent.Headers.ContentLength is null.
    /// </summary>
    internal const int UnknownSize = -1;

    /// <summary>Closing sequence of the HAR JSON document.</summary>
    internal const string DocumentEnd = "]}}";

   /// <summary>Separator between consecutive entries inside the HAR JSON.</summary>
    internal const string EntrySeparator = ",";

  /// <summary>
    /// Generates a HAR filename containing the session ID, a UTC timestamp, and
    /// an optional tester supplied prefix for easy identification during test analysis.
    /// </summary>
    /// <param name="sessionId">Tracking session identifier (GUID format).</param>
    /// <param name="prefix">
    /// Optional prefix supplied by the application/tester (e.g., TestId,
    /// Scenario name, "PreProd_TestRun"). Empty, whitespace or null produces a filename
    /// with no prefix.
    /// </param>
    internal static string GenerateHarFileName(Guid sessionId, string? prefix = null)
    {
  // The timestamp has one-second resolution. Two files for the same session within the same second
  // get the same name.
  var timestamp = DateTime.UtcNow.ToString("yyyyMMdd_HHmmss");
        var baseName = $"{sessionId}_{timestamp}_harfile.har";

     // The prefix is used verbatim, so it must already consist of characters that are valid in a
     // file name.
     if (!string.IsNullOrWhiteSpace(prefix))
        {
return $"{prefix}_{baseName}";
     }

        return baseName;
    }
}

namespace PRIVERIO.Client.Common.Enums
{
  /// <summary>
  /// Categories used to classify HTTP telemetry events.
  /// </summary>
  public enum HttpTelemetryCategory
  {
    /// <summary>
    /// Unknown is 0. Numbering is implicit, so new members belong at the end to keep existing
    /// values.
    /// </summary>
    Unknown,

    Delta,

    FileContentRead,

    FileContentWrite,

    ListItems,

    ItemMetadataRead,

    ItemMetadataWrite,

    NodeOperation,

    Security,

    Canary,

    CacheContentRead,

    CacheContentWrite,

    CacheNodeOperation,

    SubscribeResource
  }
}

namespace PRIVERIO.Updater.Service.Models;

/// <summary>
/// Describes whether an offline update channel path can be used safely.
/// </summary>
public sealed record OfflineChannelSourceResult(
    bool Success,
    ChannelUpdateSource? Source,
    string Reason)
{
    /// <summary>
    /// Success with Source set is the only non-null Source; Fail always leaves it null.
    /// </summary>
    public static OfflineChannelSourceResult Ok(ChannelUpdateSource source) =>
        new(true, source, "OK");

    public static OfflineChannelSourceResult Fail(string reason) =>
        new(false, null, reason);
}

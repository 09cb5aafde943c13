/*
 * Describes one site: WebUrl, ScopeIdSeq and UrlNamespace are fixed at creation, while MountPoint,
 * PolicyFilePath and DavUrlNamespace can change later.
 */
namespace ODSyncRemover.Models;

internal sealed class ExcludedSiteInfo
{
    public string WebUrl { get; init; } = string.Empty;
    public string ScopeIdSeq { get; init; } = string.Empty;
    public string MountPoint { get; set; } = string.Empty;
    public string UrlNamespace { get; init; } = string.Empty;
    public string? PolicyFilePath { get; set; }
    public string? DavUrlNamespace { get; set; }
}

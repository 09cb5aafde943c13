namespace PRIVERIO.Updater.Service.Models
{
    /*
     * ChannelUpdateSource.cs
     * Value object representing one update channel source.
     */
    /// <summary>
    /// Stores update metadata sources for one update channel.
    /// </summary>
    /// <param name="Channel">Update channel.</param>
    /// <param name="VersionUrl">URL that resolves to selected version text.</param>
    /// <param name="MsiUrl">URL used to download the selected MSI.</param>
    /// <param name="MsiSha256">Optional expected MSI SHA256 hash.</param>
    /// <param name="UpdateToMode">How the selected version/package should be resolved.</param>
    /// <param name="SpecificVersion">Specific version used when pinned.</param>
    /// <param name="ReleaseTimestampUtc">
    /// Optional UTC release timestamp used to freeze selected package assets.
    /// </param>
    /// <param name="VersionUrlX64">Optional x64-specific version URL.</param>
    /// <param name="VersionUrlArm64">Optional ARM64-specific version URL.</param>
    /// <param name="MsiUrlX64">Optional x64-specific MSI URL.</param>
    /// <param name="MsiUrlArm64">Optional ARM64-specific MSI URL.</param>
    public sealed record ChannelUpdateSource(
        UpdateChannel Channel,
        string VersionUrl,
        string MsiUrl,
        string? MsiSha256 = null,
        UpdateTargetMode UpdateToMode = UpdateTargetMode.Latest,
        string? SpecificVersion = null,
        DateTimeOffset? ReleaseTimestampUtc = null,
        string? VersionUrlX64 = null,
        string? VersionUrlArm64 = null,
        string? MsiUrlX64 = null,
        string? MsiUrlArm64 = null);
}

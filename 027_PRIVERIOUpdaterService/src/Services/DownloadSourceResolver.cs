/*
 * Picks the MSI or version URL that fits the current process architecture from a channel source
 * and accepts it only as an absolute HTTPS URL. Both source-based methods go through
 * ResolveByArchitecture before validation, and each failure returns false with a reason text.
 */
using System;
using System.Runtime.InteropServices;
using PRIVERIO.Updater.Service.Contracts;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Services;

public sealed class DownloadSourceResolver : IDownloadSourceResolver
{
    public bool TryResolve(string? downloadUrl, out Uri? downloadUri, out string reason)
    {
        if (string.IsNullOrWhiteSpace(downloadUrl))
        {
            downloadUri = null;
            reason = "MsiUrl is missing.";
            return false;
        }

        // On a failed parse TryCreate leaves downloadUri null, so no reset is needed here.
        if (!Uri.TryCreate(downloadUrl, UriKind.Absolute, out downloadUri))
        {
            reason = $"MsiUrl '{downloadUrl}' is invalid.";
            return false;
        }

        if (!string.Equals(downloadUri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
        {
            // Cleared so a caller never receives a non-HTTPS URI alongside false.
            downloadUri = null;
            reason = "MsiUrl must use HTTPS.";
            return false;
        }

        reason = "OK";
        return true;
    }

    public bool TryResolve(ChannelUpdateSource source, out Uri? downloadUri, out string reason)
    {
        var resolvedUrl = ResolveByArchitecture(source.MsiUrl, source.MsiUrlX64, source.MsiUrlArm64);
        return TryResolve(resolvedUrl, out downloadUri, out reason);
    }

    public bool TryResolveVersionUrl(ChannelUpdateSource source, out string? versionUrl, out string reason)
    {
        versionUrl = ResolveByArchitecture(source.VersionUrl, source.VersionUrlX64, source.VersionUrlArm64);
        // On this branch versionUrl keeps the resolved blank value rather than being set to null.
        if (string.IsNullOrWhiteSpace(versionUrl))
        {
            reason = "VersionUrl is missing.";
            return false;
        }

        if (!Uri.TryCreate(versionUrl, UriKind.Absolute, out var versionUri))
        {
            reason = $"VersionUrl '{versionUrl}' is invalid.";
            versionUrl = null;
            return false;
        }

        if (!string.Equals(versionUri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
        {
            reason = "VersionUrl must use HTTPS.";
            versionUrl = null;
            return false;
        }

        reason = "OK";
        return true;
    }

    /// <summary>
    /// Example: an X64 process with x64 set returns x64; an Arm64 process with blank arm64 and
    /// blank fallback falls back to x64 if set, otherwise arm64 or an empty string. Other
    /// architectures start from the fallback.
    /// </summary>
    private static string ResolveByArchitecture(string? fallback, string? x64, string? arm64)
    {
        var architecture = RuntimeInformation.ProcessArchitecture;
        return architecture switch
        {
            Architecture.X64 when !string.IsNullOrWhiteSpace(x64) => x64!,
            Architecture.Arm64 when !string.IsNullOrWhiteSpace(arm64) => arm64!,
            _ => string.IsNullOrWhiteSpace(fallback)
                ? (string.IsNullOrWhiteSpace(x64) ? arm64 ?? string.Empty : x64!)
                : fallback!,
        };
    }
}

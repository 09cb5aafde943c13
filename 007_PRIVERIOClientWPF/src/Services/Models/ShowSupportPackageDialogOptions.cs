/*
 * Read-only input to ShowCreate: a default output path, sign-in and cache-option flags, and one
 * long size per artifact kind. Cache files have a single size rather than separate content and
 * shared sizes.
 */
namespace PRIVERIO.Client.WPF.Services.Models;

public readonly struct ShowSupportPackageDialogOptions
{
    public string DefaultSupportPackagePath { get; init; }
    public bool IsSignedIn { get; init; }
    public bool ShowCacheFilesOption { get; init; }
    
    public long RuntimeLogFilesSize { get; init; }
    public long SharedLogFilesSize { get; init; }
    public long PriverioDumpFilesSize { get; init; }
    public long ThirdPartyDumpFilesSize { get; init; }
    public long CacheFilesSize { get; init; }
    public long DatabaseFilesSize { get; init; }
}

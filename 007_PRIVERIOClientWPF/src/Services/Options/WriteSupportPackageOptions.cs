/*
 * Read-only settings for writing a package: the output path, sign-in state, policy and mapping
 * JSON, flags for the optional cache and dump groups, and one long size per artifact kind. Its
 * members parallel fields of SupportPackageOptions, SupportPackageDialogResult and
 * ShowSupportPackageDialogOptions.
 */
namespace PRIVERIO.Client.WPF.Services.Options;

public readonly struct WriteSupportPackageOptions
{
    public string SupportPackagePath { get; init; }
    public bool IsSignedIn { get; init; }
    public string StartupPolicyJson { get; init; }
    public string MappingGroupsJson { get; init; }
    public bool IncludeCacheFiles { get; init; }
    public bool IncludePriverioDumpFiles { get; init; }
    public bool IncludeThirdPartyDumpFiles { get; init; }
    public long RuntimeLogFilesSize { get; init; }
    public long SharedLogFilesSize { get; init; }
    public long PriverioDumpFilesSize { get; init; }
    public long ThirdPartyDumpFilesSize { get; init; }
    public long CacheFilesSize { get; init; }
    public long DatabaseFilesSize { get; init; }
}

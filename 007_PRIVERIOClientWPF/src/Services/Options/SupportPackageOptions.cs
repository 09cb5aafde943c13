/*
 * Options passed to Create: a default path, sign-in state, startup policy and mapping group JSON
 * text, and whether to show the cache option.
 */
namespace PRIVERIO.Client.WPF.Services.Options;

public readonly struct SupportPackageOptions
{
    public string DefaultSupportPackagePath { get; init; }
    public bool IsSignedIn { get; init; }
    public string StartupPolicyJson { get; init; }
    public string MappingGroupJson { get; init; }
    public bool ShowCacheOption { get; init; }
}

using System.Collections.Concurrent;
using Microsoft.Win32;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace CoreStandIn.Tests;

/// <summary>
/// Application paths under one temp folder (the real ApplicationPaths reads the Windows registry);
/// the gRPC folder is the user data folder, as in 018's ApplicationPaths.
/// </summary>
internal sealed class TempPaths : IApplicationPaths, IDisposable
{
    /// <summary>
    /// CreateTempSubdirectory makes a new, uniquely named folder under the system temp folder, so
    /// two instances never share a base path.
    /// </summary>
    public TempPaths()
    {
        // Short: Unix socket paths are limited to about 100 characters.
        BaseDataDirectoryPath = Directory.CreateTempSubdirectory("core-").FullName;
        // Every user-scoped path below resolves to this one folder, so creating it here covers all
        // of them; the Logs folder is not created.
        Directory.CreateDirectory(UserDataDirectoryPath);
    }

    /// <summary>
    /// A new id for each instance; InitUserScopedPaths ignores its argument, so neither this id nor
    /// any path changes after construction.
    /// </summary>
    public Guid ExternalUserId { get; } = Guid.NewGuid();
    public string BaseDataDirectoryPath { get; }
    public string CrashDumpDirectoryPath => BaseDataDirectoryPath;
    public string LogDirectoryPath => Path.Combine(BaseDataDirectoryPath, "Logs");
    public string SharedLogDirectoryPath => LogDirectoryPath;
    /// <summary>
    /// Paths with no folder behind them are empty strings rather than null.
    /// </summary>
    public string SharedCacheDirectoryPath => "";
    public string AuthCachePath => BaseDataDirectoryPath;
    public string BifrostCachePath => BaseDataDirectoryPath;
    public string UserDataDirectoryPath => Path.Combine(BaseDataDirectoryPath, "u");
    public string UserDatabaseDirectoryPath => UserDataDirectoryPath;
    public string UserContentCacheDirectoryPath => UserDataDirectoryPath;
    public string UserCoAuthDirectoryPath => UserDataDirectoryPath;
    public string UserGrpcDirectoryPath => UserDataDirectoryPath;
    public string UserVDIRootDirectoryPath => "";
    public string UserSharedCacheDirectoryPath => "";
    public string UserProviderCacheDirectoryPath => "";
    public string AccessibleAuthData => "";
    public bool BasePathIsFromRegistry => false;
    public bool CacheBasePathIsFromRegistry => false;
    /// <summary>
    /// These do nothing because every path is fixed in the constructor, and the registry writes
    /// report false because nothing is stored.
    /// </summary>
    public void InitBasePaths() { }
    public void InitUserScopedPaths(Guid externalId) { }
    public bool WriteSessionDirectoryPathsToRegistry() => false;
    public bool ClearSessionDirectoryPathsFromRegistry() => false;

    /// <summary>
    /// The recursive delete also removes the user data folder and any logs written beneath the base
    /// folder.
    /// </summary>
    public void Dispose() => Directory.Delete(BaseDataDirectoryPath, true);
}

/// <summary>Registry values held in a dictionary (no Windows registry here).</summary>
internal sealed class DictionaryRegistry : IRegistryKeyHelper
{
    /// <summary>
    /// Keyed by value name only: every method ignores subKey, keyLevel and hive, so the same name
    /// under two subkeys shares one entry and the last set wins.
    /// </summary>
    public Dictionary<string, string> Values { get; } = new();
    /// <summary>
    /// Any use of the raw registry throws PlatformNotSupportedException.
    /// </summary>
    public IRegistryKeyOperations SystemRegistry => throw new PlatformNotSupportedException();
    /// <summary>
    /// GetValueOrDefault yields null for a name that was never set.
    /// </summary>
    public string? GetStringValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null) => Values.GetValueOrDefault(name);
    public string? GetStringValue(string subKey, string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? overrideRegistryHive = null) => Values.GetValueOrDefault(name);
    /// <summary>
    /// Integer values are never stored, so this always returns null.
    /// </summary>
    public int? GetIntegerValue(string name, KeyLevel keyLevel = KeyLevel.Global, RegistryHive? registryHive = null) => null;
    public bool SetStringValue(string name, string value) { Values[name] = value; return true; }
    public bool SetStringValue(string subKey, string name, string value) { Values[name] = value; return true; }
    /// <summary>
    /// Key creation and deletion report success without changing Values.
    /// </summary>
    public bool CreateRegistryKey(string subKey, KeyLevel keyLevel = KeyLevel.User) => true;
    public bool DeleteRegistryKey(string subKey) => true;
}

internal sealed class NoVdi : IVDIHelper
{
    /// <summary>
    /// Fixed at false, so code given this helper always sees VDI as off.
    /// </summary>
    public bool IsVDIEnabled => false;
}

/// <summary>A policy with no cleanup section: the temp settings file holds the base config only.</summary>
internal sealed class NoCleanupPolicy : IPolicyService
{
    /// <summary>
    /// Loading a startup policy throws NotSupportedException; the other members return empty ids,
    /// empty lists and null policy sections.
    /// </summary>
    public Task<BifrostStatus> LoadStartupPolicy(string licenceKey, string priverioVersion) => throw new NotSupportedException();
    public Guid GetTenancyId() => Guid.Empty;
    public Guid GetSessionId() => Guid.Empty;
    public Task LoadMappingGroup(Guid tenancyId, Guid applicationId, string preferredMappingGroupId = null!) => Task.CompletedTask;
    public bool PolicyFromLocalFiles => false;
    public bool NotificationsDisabled => false;
    public bool UserExitDisabled => false;
    public bool LicenceKeyUpdateDisabled => false;
    public bool UserLanguageSelectionDisabled => false;
    public string DefaultLanguage => "en";
    public string BrowserTitle { get; set; } = "";
    public List<ProviderPolicy> Providers => [];
    /// <summary>
    /// null! only silences nullable warnings; reading a member of any of these sections throws
    /// NullReferenceException.
    /// </summary>
    public LoggingPolicy Logging => null!;
    public UserInterfacePolicy UIPolicy => null!;
    public CleanupPolicy CleanupPolicy => null!;
    public StartupPolicy StartupPolicy => null!;
    public MappingGroups MappingPolicy => null!;
    public IEnumerable<MappingGroup> MappingGroupsToMount => [];
    /// <summary>
    /// Handlers are neither stored nor raised, so subscribers are never called.
    /// </summary>
    public event EventHandler? StartupPolicyLoaded { add { } remove { } }
}

/// <summary>Keeps every line written to the log.</summary>
internal sealed class LineSink : ILogSink
{
    /// <summary>
    /// Only the message text is kept; context, level, thread id and caller are dropped. The
    /// concurrent queue lets a test enumerate lines while other threads still write.
    /// </summary>
    public ConcurrentQueue<string> Lines { get; } = new();
    public bool CanWrite => true;
    public bool Write(LogContext? context, LogLevel level, int threadId, string? caller, string text)
    {
        Lines.Enqueue(text);
        return true;
    }
    public void Flush() { }
}

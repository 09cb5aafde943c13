using Priverio.Common.Config.Enums;
using Priverio.Common.Config.Interfaces;
using WELTERIA.PRIVERIO.RegistryHelper;
using PRIVERIO.Generated.Config;

namespace Priverio.Common.Config.Implementation;

public class ApplicationPaths : IApplicationPaths
{
    private readonly IRegistryKeyHelper _registryHelper;
    private readonly IVDIHelper _vdiHelper;

    private string _basePath;
    private readonly string _sessionId;

    /// <summary>
    /// Gets whether the base path is from registry or default.
    /// </summary>
    public bool BasePathIsFromRegistry { get; private set; }

    /// <summary>
    /// Gets whether the cache base path is from registry or default.
    /// </summary>
    public bool CacheBasePathIsFromRegistry { get; private set; }

    #region Application Level Paths

    /// <summary>
    /// Gets the crash dump directory path.
    /// </summary>
    public string CrashDumpDirectoryPath { get; private set; }

    /// <summary>
    /// Gets the log directory path.
    /// </summary>
    public string LogDirectoryPath { get; private set; }
    
    /// <summary>
    /// Gets the shared log directory path.
    /// </summary>
    public string SharedLogDirectoryPath { get; private set; }
    
    /// <summary>
    /// Gets the shared cache directory path.
    /// </summary>
    public string SharedCacheDirectoryPath { get; private set; }
    
    /// <summary>
    /// Gets the authentication cache path.
    /// </summary>
    public string AuthCachePath { get; private set; }
    
    /// <summary>
    /// Gets the Bifrost cache path.
    /// </summary>
    public string BifrostCachePath { get; private set; }
    
    #endregion

    #region User Level Paths

    /// <summary>
    /// Gets the external user ID.
    /// </summary>
    public Guid ExternalUserId { get; private set; }
    
    /// <summary>
    /// Gets the user data directory path.
    /// </summary>
    public string UserDataDirectoryPath { get; private set; }
    
    /// <summary>
    /// Gets the user database directory path.
    /// </summary>
    public string UserDatabaseDirectoryPath { get; private set; }
    
    /// <summary>
    /// Gets the user content cache directory path.
    /// </summary>
    public string UserContentCacheDirectoryPath { get; private set; }
    
    /// <summary>
    /// Gets the user CoAuth directory path.
    /// </summary>
    public string UserCoAuthDirectoryPath { get; private set; }
    
    /// <summary>
    /// Gets the user gRPC directory path.
    /// </summary>
    public string UserGrpcDirectoryPath { get; private set; }
    
    /// <summary>
    /// Gets the user VDI root directory path.
    /// </summary>
    public string UserVDIRootDirectoryPath { get; private set; }
    
    /// <summary>
    /// Gets the user-specific shared cache directory path.
    /// </summary>
    public string UserSharedCacheDirectoryPath { get; private set; }
    
    /// <summary>
    /// Gets the user provider cache directory path.
    /// </summary>
    public string UserProviderCacheDirectoryPath { get; private set; }
    
    #endregion

    /// <summary>
    /// The config argument is not stored, so path choices depend only on the registry, the VDI
    /// helper and the session id.
    /// </summary>
    public ApplicationPaths(IConfig config, IVDIHelper vdiHelper, IRegistryKeyHelper registryHelper,
        string sessionId)
    {
        _registryHelper = registryHelper;
        _vdiHelper = vdiHelper;
        _sessionId = sessionId;
    }

    /// <summary>
    /// Gets and sets all of the application-level paths.
    /// Handles both registry overrides and environment variable expansion.
    /// Performs UNC path validation for security.
    /// These paths will exist for the duration of the application's execution.
    /// 
    /// Registry Override Design:
    /// - BasePath: Overrides the default base path (LocalMachine only)
    /// - CacheBasePath: If set to non-empty string, uses this path. If set to empty string, caching disabled.
    /// </summary>
    public void InitBasePaths()
    {
        // Get the current user name from environment
        string username = Environment.UserName;
        
        // Check registry for BasePath override
        string registryBasePath = _registryHelper.GetStringValue("BasePath", KeyLevel.LocalMachine) ?? string.Empty;
        
        // Get the base path from registry or default
        string unexpandedBasePath;
        // An empty registry value counts as no override, so the default base path is used.
        if (!String.IsNullOrEmpty(registryBasePath))
        {
            // Use the registry BasePath override as the base for username addition
            unexpandedBasePath = registryBasePath;
            BasePathIsFromRegistry = true;
        }
        else
        {
            // Use default path when no registry override
            unexpandedBasePath = Constants.DefaultBasePath;
            BasePathIsFromRegistry = false;
        }
        
        // Validate against UNC path (reject UNC paths for security)
        if (unexpandedBasePath.StartsWith(@"\\") || unexpandedBasePath.StartsWith(@"//") || 
            unexpandedBasePath.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
        {
            // The check runs before expansion, so a variable that expands to a UNC path is not
            // caught here.
            throw new Exception($"UNC paths are not allowed for BasePath: {unexpandedBasePath}");
        }
        
        // Expand environment variables (e.g., %LocalAppData%, %APPDATA%)
        _basePath = Environment.ExpandEnvironmentVariables(unexpandedBasePath);

        // Base paths that will always exist (with username)
        string basePathWithUsername = Path.Combine(_basePath, username);

        // Each per-user folder is the base path plus the user name, for example "...\Cloud Drive
        // Mapper\alice\Logs".
        CrashDumpDirectoryPath = Path.Combine(basePathWithUsername, "CrashDumps"); // Save dumps here
        LogDirectoryPath = Path.Combine(basePathWithUsername, "Logs"); // Save logs here
        // This path does not include the user name, so every user on the machine writes to the
        // same folder.
        SharedLogDirectoryPath = Environment.ExpandEnvironmentVariables(Constants.SharedLogPath); // Shared logs across instances

        // Cache path resolution logic
        string registryCacheBasePath = _registryHelper.GetStringValue("CacheBasePath", KeyLevel.LocalMachine);
        // A missing value (null) and an empty value mean different things here, so they are tested
        // separately.
        bool hasRegistryCacheBasePath = registryCacheBasePath != null;
        string sharedCacheDirectoryPath;
        
        // A non-empty registry cache path replaces the base path for the shared cache only, giving
        // "<reg>\<user>\SharedCache".
        if (!string.IsNullOrEmpty(registryCacheBasePath))
        {
            sharedCacheDirectoryPath = Path.Combine(Environment.ExpandEnvironmentVariables(registryCacheBasePath), username, "SharedCache");
            CacheBasePathIsFromRegistry = true;
        }
        else if (hasRegistryCacheBasePath)
        {
            // A registry value that exists but is empty disables the shared cache, and dependent
            // paths check for the empty string.
            sharedCacheDirectoryPath = string.Empty;
            CacheBasePathIsFromRegistry = true;
        }
        else
        {
            sharedCacheDirectoryPath = Path.Combine(basePathWithUsername, "SharedCache");
            CacheBasePathIsFromRegistry = false;
        }
        
        // When this is empty, the auth and Bifrost caches fall back to per-user folders under the
        // base path.
        SharedCacheDirectoryPath = sharedCacheDirectoryPath;
        
        // General application-level cache paths
        AuthCachePath = !string.IsNullOrEmpty(sharedCacheDirectoryPath)
            ? Path.Combine(sharedCacheDirectoryPath, "AuthCache")
            : Path.Combine(basePathWithUsername, "AuthCache");

        BifrostCachePath = !string.IsNullOrEmpty(sharedCacheDirectoryPath)
            ? Path.Combine(sharedCacheDirectoryPath, "BifrostCache")
            : Path.Combine(basePathWithUsername, "BifrostCache");
    }

    /// <summary>
    /// This must run after InitBasePaths, because it reads _basePath and SharedCacheDirectoryPath
    /// set there.
    /// </summary>
    public void InitUserScopedPaths(Guid externalId)
    {
        // Set the external user ID
        ExternalUserId = externalId;
        string externalUserIdString = ExternalUserId.ToString();
        var user = Environment.UserName;
        var basePathWithUsername = Path.Combine(_basePath, user);
        
        // The folder is keyed by the external id, so one Windows user can hold separate data for
        // several accounts.
        var sessionPath = Path.Combine(basePathWithUsername, externalUserIdString);
        
        // VDI handling, use a per-session directory when running as VDI
        var dataFilesPath = _vdiHelper.IsVDIEnabled
            ? Path.Combine(sessionPath, _sessionId)
            : sessionPath;

        // User-specific shared cache paths
        UserSharedCacheDirectoryPath = !string.IsNullOrEmpty(SharedCacheDirectoryPath)
            ? Path.Combine(SharedCacheDirectoryPath, externalUserIdString)
            : string.Empty;
        
        // This stays empty whenever the shared cache is disabled, and callers treat empty as no
        // provider cache.
        UserProviderCacheDirectoryPath = !string.IsNullOrEmpty(UserSharedCacheDirectoryPath)
            ? Path.Combine(UserSharedCacheDirectoryPath, "ProviderCache")
            : string.Empty;

        // Per-user data directories (VDI-aware)
        UserDataDirectoryPath = dataFilesPath;
        UserDatabaseDirectoryPath = Path.Combine(dataFilesPath, "DB");
        UserContentCacheDirectoryPath = Path.Combine(dataFilesPath, "ContentCache");
        UserCoAuthDirectoryPath = Path.Combine(dataFilesPath, "CoAuth");
        // gRPC shares the data folder itself instead of using a subfolder.
        UserGrpcDirectoryPath = dataFilesPath;
        // In VDI mode this is the parent of the per-session folders, for example
        // "<base>\<user>\<id>" above "<base>\<user>\<id>\<session>".
        UserVDIRootDirectoryPath = _vdiHelper.IsVDIEnabled ? sessionPath : string.Empty;
    }
}

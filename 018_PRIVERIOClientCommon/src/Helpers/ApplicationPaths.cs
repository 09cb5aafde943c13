/*
 * Works out the per-user folder layout on Windows and creates the folders: a base data folder, log
 * and crash-dump folders, auth and Bifrost caches and, once a user GUID is known, per-user data
 * folders. InitBasePaths must run first, because InitUserScopedPaths builds on
 * BaseDataDirectoryPath and SharedCacheDirectoryPath, and the registry writes read paths that both
 * methods set. Registry values can move the base and cache roots. A root taken from the registry
 * gets a folder whose inherited permissions are replaced by full control for the current Windows
 * identity's owner. The session id picks a per-session subfolder under VDI and names the registry
 * key for session data.
 */
using System;
using System.IO;
using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Security.Principal;
using PRIVERIO.Client.Common.Interfaces;
using WELTERIA.PRIVERIO.Authentication.Models;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIO.Client.Common.Helpers;

[SupportedOSPlatform("windows")]
public class ApplicationPaths : IApplicationPaths
{
    private readonly IRegistryKeyHelper _registryHelper;
    private readonly IVDIHelper _vdiHelper;
    /// <summary>
    /// Used as the subfolder name when VDI is enabled and as the last segment of the SessionData
    /// registry key.
    /// </summary>
    private readonly string _sessionId;

    /// <summary>
    /// True only when BasePath came from a non-empty registry value; it also decides whether the
    /// base folder is created with restricted permissions.
    /// </summary>
    public bool BasePathIsFromRegistry { get; private set; }
    /// <summary>
    /// True whenever the CacheBasePath registry value exists, even when it is empty; in that case
    /// SharedCacheDirectoryPath is empty.
    /// </summary>
    public bool CacheBasePathIsFromRegistry { get; private set; }

    public string BaseDataDirectoryPath { get; private set; }
    public string CrashDumpDirectoryPath { get; private set; }
    public string LogDirectoryPath { get; private set; }
    public string SharedLogDirectoryPath { get; private set; }
    public string SharedCacheDirectoryPath { get; private set; }
    public string AuthCachePath { get; private set; }
    public string BifrostCachePath { get; private set; }
    public Guid ExternalUserId { get; private set; }

    public string UserDataDirectoryPath { get; private set; }
    public string UserDatabaseDirectoryPath { get; private set; }
    public string UserContentCacheDirectoryPath { get; private set; }
    public string UserCoAuthDirectoryPath { get; private set; }
    public string UserGrpcDirectoryPath { get; private set; }
    public string UserVDIRootDirectoryPath { get; private set; }

    public string UserSharedCacheDirectoryPath { get; private set; }
    public string UserProviderCacheDirectoryPath { get; private set; }
    public string AccessibleAuthData { get; private set; }

    public ApplicationPaths(IVDIHelper vdiHelper, IRegistryKeyHelper registryHelper, string sessionId)
    {
        _registryHelper = registryHelper;
        _vdiHelper = vdiHelper;
        _sessionId = sessionId;
    }

    /// <summary>
    /// Sets every base path from registry values or defaults and then creates the folders; a base
    /// root that looks like a UNC path or file URI throws before any folder is made.
    /// </summary>
    public void InitBasePaths()
    {
        var username = Environment.UserName;

        // A missing value and an empty value both fall back to the default root under local app
        // data.
        string basePath = _registryHelper.GetStringValue("BasePath") ?? string.Empty;
        string baseDirectory;
        if (!string.IsNullOrEmpty(basePath))
        {
            baseDirectory = basePath;
            BasePathIsFromRegistry = true;
        }
        else
        {
            baseDirectory = @"%localappdata%\TelmeMex\Cloud Drive Mapper";
            BasePathIsFromRegistry = false;
        }

        if (baseDirectory.StartsWith("//") || baseDirectory.StartsWith("\\\\") || baseDirectory.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) {
            throw new Exception("UNC paths are not allowed for BasePath: " + baseDirectory);
        }

        baseDirectory = Environment.ExpandEnvironmentVariables(baseDirectory);
        var baseDataDirectoryPath = Path.Join(baseDirectory, username);
        // Only a registry-supplied root gets the locked-down folder; the default root comes into
        // being through the CreateDirectory calls for its subfolders.
        if (BasePathIsFromRegistry) CreateProtectedDirectory(baseDataDirectoryPath);
        BaseDataDirectoryPath = baseDataDirectoryPath;

        CrashDumpDirectoryPath = Path.Combine(baseDataDirectoryPath, "CrashDumps");
        LogDirectoryPath = Path.Join(baseDataDirectoryPath, "Logs");
        // The shared log folder is only computed; this class does not create it.
        SharedLogDirectoryPath = Environment.ExpandEnvironmentVariables(@"%ProgramData%\TelmeMex\Cloud Drive Mapper\Logs");

        // Handle shared cache path from registry or default to base path
        string cacheBasePath = _registryHelper.GetStringValue("CacheBasePath");
        // Tells an absent value (null) apart from one that exists but is empty, because the two
        // lead to different branches below.
        var isRegistryPresent = cacheBasePath != null;

        if (!string.IsNullOrEmpty(cacheBasePath))
        {
            cacheBasePath = Environment.ExpandEnvironmentVariables(cacheBasePath);
            SharedCacheDirectoryPath = Path.Join(cacheBasePath, username, "SharedCache");
            CacheBasePathIsFromRegistry = true;
            // Protects the per-user folder under the cache root, not the SharedCache folder
            // itself, which is created later inside it.
            CreateProtectedDirectory(Path.Join(cacheBasePath, username));
        }
        else if(isRegistryPresent)
        {
            // An existing but empty CacheBasePath turns the shared cache off: the empty path makes
            // the auth and Bifrost caches fall back to the base data folder, and it skips folder
            // creation.
            SharedCacheDirectoryPath = string.Empty;
            CacheBasePathIsFromRegistry = true;
        }
        else
        {
            SharedCacheDirectoryPath = Path.Join(baseDataDirectoryPath, "SharedCache");
            CacheBasePathIsFromRegistry = false;
        }

        AuthCachePath = !string.IsNullOrEmpty(SharedCacheDirectoryPath)
            ? Path.Join(SharedCacheDirectoryPath, "AuthCache")
            : Path.Join(baseDataDirectoryPath, "AuthCache");
        CreateDirectory(AuthCachePath);

        BifrostCachePath = !string.IsNullOrEmpty(SharedCacheDirectoryPath)
            ? Path.Join(SharedCacheDirectoryPath, "BifrostCache")
            : Path.Join(baseDataDirectoryPath, "BifrostCache");
        CreateDirectory(BifrostCachePath);

        // Create remaining directories
        CreateDirectory(CrashDumpDirectoryPath);
        CreateDirectory(LogDirectoryPath);
        // Does nothing when the shared cache is off, because CreateDirectory ignores empty paths.
        CreateDirectory(SharedCacheDirectoryPath);
    }

    public void InitUserScopedPaths(Guid externalId)
    {
        ExternalUserId = externalId;
        string externalUserIdInternal = ExternalUserId.ToString();
        string userDirectoryPath = Path.Join(BaseDataDirectoryPath, externalUserIdInternal);
        string userDataDirectoryPath = _vdiHelper.IsVDIEnabled ? Path.Join(userDirectoryPath, _sessionId) : userDirectoryPath;

        // These three stay empty when the shared cache is off, and the empty values skip their
        // folder creation below.
        UserSharedCacheDirectoryPath = !string.IsNullOrEmpty(SharedCacheDirectoryPath) ? Path.Join(SharedCacheDirectoryPath, externalUserIdInternal) : string.Empty;
        UserProviderCacheDirectoryPath = !string.IsNullOrEmpty(UserSharedCacheDirectoryPath) ? Path.Join(UserSharedCacheDirectoryPath, "ProviderCache") : string.Empty;
        AccessibleAuthData = !string.IsNullOrEmpty(UserSharedCacheDirectoryPath) ? Path.Join(UserSharedCacheDirectoryPath, "AuthData") : string.Empty;

        UserDataDirectoryPath = userDataDirectoryPath;
        UserDatabaseDirectoryPath = Path.Join(userDataDirectoryPath, "DB");
        UserContentCacheDirectoryPath = Path.Join(userDataDirectoryPath, "ContentCache");
        UserCoAuthDirectoryPath = Path.Combine(userDataDirectoryPath, "CoAuth");
        // The gRPC folder is the user data folder itself, so under VDI each session gets its own.
        UserGrpcDirectoryPath = userDataDirectoryPath;
        // Set only under VDI, to the per-user folder that holds the session subfolders.
        UserVDIRootDirectoryPath = _vdiHelper.IsVDIEnabled ? userDirectoryPath : String.Empty;

        // The CoAuth folder is only computed; it is not created here.
        CreateDirectory(UserDataDirectoryPath);
        CreateDirectory(UserDatabaseDirectoryPath);
        CreateDirectory(UserContentCacheDirectoryPath);
        CreateDirectory(UserSharedCacheDirectoryPath);
        CreateDirectory(UserProviderCacheDirectoryPath);
    }

    /// <summary>
    /// Creates SessionData\&lt;session id&gt; and writes ExternalUserId, GrpcDirectoryPath and
    /// LogDirectoryPath in that order. It stops with false at the first failed step, and values
    /// written before that step stay in place. Call it after both Init methods so the values are
    /// set.
    /// </summary>
    public bool WriteSessionDirectoryPathsToRegistry()
    {
        string sessionDataRelativePath = "SessionData" + @"\" + _sessionId;

        if (_registryHelper.CreateRegistryKey(sessionDataRelativePath))
        {
            if (_registryHelper.SetStringValue(sessionDataRelativePath, "ExternalUserId", ExternalUserId.ToString()))
            {
                if (_registryHelper.SetStringValue(sessionDataRelativePath, "GrpcDirectoryPath", UserGrpcDirectoryPath))
                {
                    return _registryHelper.SetStringValue(sessionDataRelativePath, "LogDirectoryPath", LogDirectoryPath);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Deletes the whole per-session key and returns the registry helper's result.
    /// </summary>
    public bool ClearSessionDirectoryPathsFromRegistry()
    {
        string sessionDataRelativePath = "SessionData" + @"\" + _sessionId;
        return _registryHelper.DeleteRegistryKey(sessionDataRelativePath);
    }

    private static DirectoryInfo? CreateDirectory(string path)
    {
        // A null or empty path means the folder is switched off, so nothing is created and null is
        // returned.
        if (string.IsNullOrEmpty(path)) return null;

        return Directory.CreateDirectory(path);
    }

    private static void CreateProtectedDirectory(string path)
    {
        // An existing folder keeps its current permissions; rules are applied only to a folder
        // made here.
        if (!Directory.Exists(path))
        {
            var newDirectory = CreateDirectory(path);

            var directorySecurity = newDirectory!.GetAccessControl();
            // Turns inheritance off and drops the inherited rules, so only the rule added next
            // grants access.
            directorySecurity.SetAccessRuleProtection(isProtected: true, preserveInheritance: false);
            // Grants full control to the owner SID of the current Windows identity.
            directorySecurity.AddAccessRule(new FileSystemAccessRule(
                identity: WindowsIdentity.GetCurrent().Owner!,
                fileSystemRights: FileSystemRights.FullControl,
                type: AccessControlType.Allow));

            newDirectory.SetAccessControl(directorySecurity);
        }
    }
}

/*
 * Declares the folders the add-ins read, in two groups: paths for the whole application and paths
 * for one user. Two initialisers fill them, and each group is only meaningful once its initialiser
 * has run.
 */
namespace Priverio.Common.Config.Interfaces;

/// <summary>
/// The application's folders: InitBasePaths sets the application-level ones, InitUserScopedPaths
/// (after it) the per-user ones.
/// </summary>
public interface IApplicationPaths
{
    bool BasePathIsFromRegistry { get; }
    bool CacheBasePathIsFromRegistry { get; }

    string CrashDumpDirectoryPath { get; }
    string LogDirectoryPath { get; }
    string SharedLogDirectoryPath { get; }
    string SharedCacheDirectoryPath { get; }
    string AuthCachePath { get; }
    string BifrostCachePath { get; }

    /// <summary>
    /// This and the paths below are the per-user group, so read them only after InitUserScopedPaths
    /// has been given the user's id.
    /// </summary>
    Guid ExternalUserId { get; }
    string UserDataDirectoryPath { get; }
    string UserDatabaseDirectoryPath { get; }
    string UserContentCacheDirectoryPath { get; }
    string UserCoAuthDirectoryPath { get; }
    string UserGrpcDirectoryPath { get; }
    string UserVDIRootDirectoryPath { get; }
    string UserSharedCacheDirectoryPath { get; }
    string UserProviderCacheDirectoryPath { get; }

    void InitBasePaths();
    void InitUserScopedPaths(Guid externalId);
}

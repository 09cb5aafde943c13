/*
 * Describes where the client keeps its data: machine-wide directories, user-scoped directories
 * tied to a Guid identity, and two flags telling whether base paths came from the registry. Every
 * property is get-only, so the interface offers no setters; its only operations are two Init
 * methods and two registry methods that report their outcome as bool.
 */
using System;

namespace PRIVERIO.Client.Common.Interfaces
{
    public interface IApplicationPaths
    {
        // The id of the last user running Synergy
        Guid ExternalUserId { get;  }


        // Directory paths

        string BaseDataDirectoryPath { get;  }
        string CrashDumpDirectoryPath { get; }
        string LogDirectoryPath { get; }
        string SharedLogDirectoryPath { get; }
        string SharedCacheDirectoryPath { get; }
        string AuthCachePath { get; }
        string BifrostCachePath { get; }

        string UserDataDirectoryPath { get; }
        string UserDatabaseDirectoryPath { get; }
        string UserContentCacheDirectoryPath { get; }
        string UserCoAuthDirectoryPath { get; }
        string UserGrpcDirectoryPath { get; }
        string UserVDIRootDirectoryPath { get; }
        string UserSharedCacheDirectoryPath { get; }
        string UserProviderCacheDirectoryPath { get; }
        string AccessibleAuthData { get; }

        bool BasePathIsFromRegistry { get; }
        bool CacheBasePathIsFromRegistry { get; }

        // Methods
        void InitBasePaths();
        /// <summary>
        /// Takes a Guid, the same type that ExternalUserId exposes.
        /// </summary>
        void InitUserScopedPaths(Guid externalId);
        bool WriteSessionDirectoryPathsToRegistry();
        bool ClearSessionDirectoryPathsFromRegistry();
    }
}

/*
 * Removes one site's local OneDrive state, keyed by its ScopeIdSeq, in a fixed order. The steps
 * are the client policy file, the SyncEngines provider subkey, the scope-to-mount-point mapping
 * value, the local folder through IMountPointCleaner, and finally SyncEngineDatabase.db through
 * ISyncEngineDatabase. When doDelete is false, each step only logs what it would remove.
 */
using System;
using System.IO;
using System.Linq;
using ODSyncRemover.Interfaces;
using ODSyncRemover.Models;

namespace ODSyncRemover.Services;

internal sealed class SiteProcessor : ISiteProcessor
{
    private readonly IFileSystem _fileSystem;
    private readonly IRegistry _registry;
    private readonly IMountPointCleaner _mountPointCleaner;
    private readonly ISyncEngineDatabase _syncEngineDatabase;
    private readonly AppPaths _paths;
    private readonly WELTERIA.PRIVERIO.Logger.ILog _log;

    public SiteProcessor(
        IFileSystem fileSystem, 
        IRegistry registry, 
        IMountPointCleaner mountPointCleaner, 
        ISyncEngineDatabase syncEngineDatabase, 
        AppPaths paths, 
        WELTERIA.PRIVERIO.Logger.ILog log)
    {
        _fileSystem = fileSystem;
        _registry = registry;
        _mountPointCleaner = mountPointCleaner;
        _syncEngineDatabase = syncEngineDatabase;
        _paths = paths;
        _log = log;
    }

    /// <summary>
    /// The steps are not short-circuited: a failed folder delete still lets the database cleanup
    /// run. Only the mount-point and database results set the return value. Exceptions from the
    /// first three steps are not caught here.
    /// </summary>
    public bool Process(ExcludedSiteInfo site, bool doDelete)
    {
        bool ok = true;

        ProcessPolicyFile(site, doDelete);
        ProcessSyncEngineRegistry(site, doDelete);
        ProcessMappingRegistry(site, doDelete);

        if (!_mountPointCleaner.ProcessMountPoint(site, doDelete))
        {
            ok = false;
        }

        // The database is expected in the same settings directory as the policy files.
        string syncEngineDbPath = Path.Combine(_paths.OneDriveBusinessSettings, "SyncEngineDatabase.db");
        if (!_syncEngineDatabase.Clean(syncEngineDbPath, site.ScopeIdSeq, doDelete))
        {
            ok = false;
        }
        return ok;
    }

    private void ProcessPolicyFile(ExcludedSiteInfo site, bool doDelete)
    {
        // Missing policy files were already reported as blank by AttachPolicyFile. Here they only
        // warn and do not fail the site.
        if (string.IsNullOrWhiteSpace(site.PolicyFilePath))
        {
            _log.WriteWarning("No client policy file found for ScopeIdSeq={0}", null, "ProcessPolicyFile", site.ScopeIdSeq);
            return;
        }

        if (!doDelete)
        {
            _log.WriteInfo("(read-only) Would delete ClientPolicy file: {0}", null, "ProcessPolicyFile", site.PolicyFilePath);
        }
        else if (_fileSystem.FileExists(site.PolicyFilePath))
        {
            _fileSystem.DeleteFile(site.PolicyFilePath);
            _log.WriteInfo("Deleted ClientPolicy file: {0}", null, "ProcessPolicyFile", site.PolicyFilePath);
        }
        else
        {
            _log.WriteInfo("Already deleted: {0}", null, "ProcessPolicyFile", site.PolicyFilePath);
        }
    }

    private void ProcessSyncEngineRegistry(ExcludedSiteInfo site, bool doDelete)
    {
        const string providerPath = @"Software\SyncEngines\Providers\OneDrive";
        // Passes doDelete to OpenCurrentUser. A null key skips the step silently. The using
        // declaration disposes the key when the method returns.
        using var providerKey = _registry.OpenCurrentUser(providerPath, doDelete);
        // Contains compares with default string equality, so only a subkey name equal to
        // ScopeIdSeq matches.
        if (providerKey != null && providerKey.GetSubKeyNames().Contains(site.ScopeIdSeq))
        {
            if (!doDelete)
            {
                _log.WriteInfo("(read-only) Would delete SyncEngines registry key: {0}", null, "ProcessSyncEngineRegistry", site.ScopeIdSeq);
            }
            else
            {
                // DeleteSubKeyTree removes the subkey together with everything beneath it.
                providerKey.DeleteSubKeyTree(site.ScopeIdSeq);
                _log.WriteInfo("Deleted SyncEngines registry key: {0}", null, "ProcessSyncEngineRegistry", site.ScopeIdSeq);
            }
        }
    }

    private void ProcessMappingRegistry(ExcludedSiteInfo site, bool doDelete)
    {
        // Only the Business1 account's cache is checked.
        const string mappingPath = @"Software\Microsoft\OneDrive\Accounts\Business1\ScopeIdToMountPointPathCache";
        using var mappingKey = _registry.OpenCurrentUser(mappingPath, doDelete);
        // A null value means no mapping exists for this ScopeIdSeq, so the step does nothing.
        if (mappingKey != null && mappingKey.GetValue(site.ScopeIdSeq) != null)
        {
            if (!doDelete)
            {
                _log.WriteInfo("(read-only) Would delete mapping registry value for {0}", null, "ProcessMappingRegistry", site.ScopeIdSeq);
            }
            else
            {
                mappingKey.DeleteValue(site.ScopeIdSeq);
                _log.WriteInfo("Deleted mapping registry value for {0}", null, "ProcessMappingRegistry", site.ScopeIdSeq);
            }
        }
    }
}

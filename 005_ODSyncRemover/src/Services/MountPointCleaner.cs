/*
 * Detaches a site's local sync folder from the Cloud Files system and then removes it from disk.
 * ProcessMountPoint is the entry point. In read-only mode it only logs. Otherwise it unregisters
 * the sync root, clears reparse points across the folder tree, and then deletes the folder through
 * escalating fallbacks. Each helper logs and swallows most per-item failures, so one stubborn
 * entry does not stop the rest. All disk and native access goes through the injected IFileSystem
 * and ICloudFilesApi.
 */
using System;
using System.IO;
using ODSyncRemover.Interfaces;
using ODSyncRemover.Models;

namespace ODSyncRemover.Services;

internal sealed class MountPointCleaner : IMountPointCleaner
{
    private readonly IFileSystem _fileSystem;
    private readonly ICloudFilesApi _cloudFilesApi;
    private readonly WELTERIA.PRIVERIO.Logger.ILog _log;

    public MountPointCleaner(IFileSystem fileSystem, ICloudFilesApi cloudFilesApi, WELTERIA.PRIVERIO.Logger.ILog log)
    {
        _fileSystem = fileSystem;
        _cloudFilesApi = cloudFilesApi;
        _log = log;
    }

    /// <summary>
    /// Returns true for a blank mount point and in read-only mode. It returns false only when
    /// ForceDeleteDirectory gives up. Exceptions other than the two caught in
    /// UnregisterCloudFilesSyncRoot propagate to the caller.
    /// </summary>
    public bool ProcessMountPoint(ExcludedSiteInfo site, bool doDelete)
    {
        // Treated as success, because a site with no local folder has nothing to delete.
        if (string.IsNullOrWhiteSpace(site.MountPoint))
        {
            _log.WriteWarning("No valid local sync folder found.");
            return true;
        }

        if (!doDelete)
        {
            _log.WriteInfo("(read-only) Would unregister Cloud Files sync root and delete local sync folder: {0}", null, "ProcessMountPoint", site.MountPoint);
            return true;
        }

        // Runs before any existence check, so the registration is removed even when the folder
        // itself is already gone.
        UnregisterCloudFilesSyncRoot(site.MountPoint);

        if (_fileSystem.DirectoryExists(site.MountPoint))
        {
            _log.WriteInfo("Clearing Cloud Filter reparse points from {0}...", null, "ProcessMountPoint", site.MountPoint);
            // The count is only logged and does not affect the result.
            int cleared = ClearReparsePointsRecursive(site.MountPoint);
            _log.WriteInfo("Cleared reparse points from {0} item(s).", null, "ProcessMountPoint", cleared);
        }

        // Also covers a folder that never existed, in which case the clearing block above was
        // skipped.
        if (!_fileSystem.DirectoryExists(site.MountPoint))
        {
            _log.WriteInfo("Local sync folder already gone: {0}", null, "ProcessMountPoint", site.MountPoint);
            return true;
        }

        bool ok = ForceDeleteDirectory(site.MountPoint);
        if (!ok)
        {
            _log.WriteWarning("Partial cleanup: some files in {0} could not be deleted and may require manual cleanup.", null, "ProcessMountPoint", site.MountPoint);
        }

        return ok;
    }

    /// <summary>
    /// An HRESULT of 0 means success. Any other value is only logged as a warning, and deletion
    /// proceeds either way. Only a missing native library or missing export is caught here; other
    /// exceptions propagate through ProcessMountPoint.
    /// </summary>
    private void UnregisterCloudFilesSyncRoot(string mountPoint)
    {
        try
        {
            var hr = _cloudFilesApi.UnregisterSyncRoot(mountPoint);
            if (hr == 0)
            {
                _log.WriteInfo("Unregistered Cloud Files sync root: {0}", null, "UnregisterCloudFilesSyncRoot", mountPoint);
            }
            else
            {
                // X8 prints the result as eight upper-case hex digits.
                _log.WriteWarning("CfUnregisterSyncRoot returned 0x{0:X8} for {1} (may already be unregistered).", null, "UnregisterCloudFilesSyncRoot", hr, mountPoint);
            }
        }
        catch (Exception ex) when (ex is DllNotFoundException or EntryPointNotFoundException)
        {
            _log.WriteWarning("CfUnregisterSyncRoot unavailable; skipping for {0}: {1}", null, "UnregisterCloudFilesSyncRoot", mountPoint, ex.Message);
        }
    }

    /// <summary>
    /// Works post-order: subdirectories first, then this directory's files, then the directory
    /// itself. Returns how many items ClearReparsePoint reported as cleared. Example: a root
    /// holding one subdirectory with two files, all clearable, gives 2 + 1 for the subdirectory + 1
    /// for the root = 4.
    /// </summary>
    private int ClearReparsePointsRecursive(string path)
    {
        int cleared = 0;
        try
        {
            if (!_fileSystem.DirectoryExists(path))
            {
                return 0;
            }
            // Kept separate from the file loop, so a failure to list subdirectories still lets
            // this directory's files be processed.
            try
            {
                foreach (var sub in _fileSystem.GetDirectories(path))
                {
                    cleared += ClearReparsePointsRecursive(sub);
                }
            }
            catch (Exception ex)
            {
                _log.WriteDebug("Could not enumerate subdirectories of {0}: {1}", null, "ClearReparsePointsRecursive", path, ex.Message);
            }

            try
            {
                foreach (var file in _fileSystem.GetFiles(path))
                {
                    if (_cloudFilesApi.ClearReparsePoint(file))
                    {
                        cleared++;
                    }
                }
            }
            catch (Exception ex)
            {
                _log.WriteDebug("Could not enumerate files in {0}: {1}", null, "ClearReparsePointsRecursive", path, ex.Message);
            }

            // The directory is cleared last, after its contents.
            if (_cloudFilesApi.ClearReparsePoint(path))
            {
                cleared++;
            }
        }
        catch (Exception ex)
        {
            _log.WriteDebug("Error traversing directory {0} to clear reparse points: {1}", null, "ClearReparsePointsRecursive", path, ex.Message);
        }

        return cleared;
    }

    /// <summary>
    /// Makes three attempts in turn. Attempt 2 runs only after attempt 1 throws
    /// UnauthorizedAccessException or IOException, and attempt 3 only after attempt 2 does the
    /// same. Any other exception type from the first two attempts falls to the outer catch and
    /// yields false.
    /// </summary>
    private bool ForceDeleteDirectory(string path)
    {
        try
        {
            // A missing path counts as deleted. This also lets recursive calls on subdirectories
            // that have already vanished succeed.
            if (!_fileSystem.DirectoryExists(path)) return true;

            // Attempt 1: standard recursive delete.
            try
            {
                _fileSystem.DeleteDirectory(path, recursive: true);
                _log.WriteInfo("Deleted local sync folder: {0}", null, "ForceDeleteDirectory", path);
                return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                _log.WriteDebug("Initial delete failed: {0}; trying read-only attribute cleanup...", null, "ForceDeleteDirectory", ex.Message);
            }
            catch (IOException ex)
            {
                _log.WriteDebug("Initial delete failed (IO): {0}; trying read-only attribute cleanup...", null, "ForceDeleteDirectory", ex.Message);
            }

            // Attempt 2: remove read-only attributes from every file, then retry recursive delete.
            try
            {
                ClearReadOnlyAttributesRecursive(path);
                _fileSystem.DeleteDirectory(path, recursive: true);
                _log.WriteInfo("Deleted local sync folder (after clearing read-only): {0}", null, "ForceDeleteDirectory", path);
                return true;
            }
            catch (UnauthorizedAccessException ex)
            {
                _log.WriteDebug("Delete still failed after read-only cleanup: {0}; trying RemoveDirectoryW fallback...", null, "ForceDeleteDirectory", ex.Message);
            }
            catch (IOException ex)
            {
                _log.WriteDebug("Delete still failed after read-only cleanup (IO): {0}; trying RemoveDirectoryW fallback...", null, "ForceDeleteDirectory", ex.Message);
            }

            // Attempt 3: delete each subdirectory on its own, falling back to RemoveDirectoryW
            // for provider stubs, then retry the recursive delete.
            try
            {
                // The subdirectory list is copied to a List before the loop starts deleting the
                // entries it enumerates.
                var subdirs = _fileSystem.DirectoryExists(path)
                    ? System.Linq.Enumerable.ToList(_fileSystem.GetDirectories(path))
                    : new System.Collections.Generic.List<string>();

                int removed = 0;
                foreach (var sub in subdirs)
                {
                    // Each child goes through all three attempts recursively. RemoveDirectory is
                    // tried on a child only if that fails.
                    if (ForceDeleteDirectory(sub))
                    {
                        removed++;
                    }
                    else if (_cloudFilesApi.RemoveDirectory(sub, out var win32Error))
                    {
                        _log.WriteDebug("Removed empty directory stub with RemoveDirectoryW: {0}", null, "ForceDeleteDirectory", sub);
                        removed++;
                    }
                    else
                    {
                        _log.WriteDebug("RemoveDirectoryW failed for {0} (error 0x{1:X8})", null, "ForceDeleteDirectory", sub, win32Error);
                    }
                }

                // Retries only if progress was made or there are no children. Example: 3 children
                // with 0 removed skips the retry and reports failure. 3 children with 1 removed
                // retries the recursive delete, which may still throw into the catch below.
                if (removed > 0 || subdirs.Count == 0)
                {
                    _fileSystem.DeleteDirectory(path, recursive: true);
                    _log.WriteInfo("Deleted local sync folder (after fallback cleanup): {0}", null, "ForceDeleteDirectory", path);
                    return true;
                }
            }
            catch (Exception ex)
            {
                _log.WriteDebug("Error during RemoveDirectoryW fallback: {0}", null, "ForceDeleteDirectory", ex.Message);
            }

            // Reached when attempt 3 removed nothing or its retry threw.
            _log.WriteError("Unable to delete folder {0}; manual cleanup required.", null, "ForceDeleteDirectory", path);
            return false;
        }
        catch (Exception ex)
        {
            _log.WriteError("Unexpected error deleting folder {0}: {1}", null, "ForceDeleteDirectory", path, ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Uses the same post-order walk as ClearReparsePointsRecursive. The mask removes only the
    /// ReadOnly bit and keeps the other attributes, so ReadOnly|Hidden becomes Hidden. Each file
    /// has its own try, so one failure does not skip the remaining files.
    /// </summary>
    private void ClearReadOnlyAttributesRecursive(string path)
    {
        try
        {
            if (!_fileSystem.DirectoryExists(path)) return;

            try
            {
                foreach (var sub in _fileSystem.GetDirectories(path))
                {
                    ClearReadOnlyAttributesRecursive(sub);
                }
            }
            catch (Exception ex)
            {
                _log.WriteDebug("Could not enumerate subdirectories of {0} while clearing attributes: {1}", null, "ClearReadOnlyAttributesRecursive", path, ex.Message);
            }

            try
            {
                foreach (var file in _fileSystem.GetFiles(path))
                {
                    try
                    {
                        var attrs = _fileSystem.GetAttributes(file);
                        if ((attrs & System.IO.FileAttributes.ReadOnly) != 0)
                        {
                            _fileSystem.SetAttributes(file, attrs & ~System.IO.FileAttributes.ReadOnly);
                            _log.WriteDebug("Cleared read-only from file {0}", null, "ClearReadOnlyAttributesRecursive", file);
                        }
                    }
                    catch (Exception ex)
                    {
                        _log.WriteDebug("Could not clear read-only from {0}: {1}", null, "ClearReadOnlyAttributesRecursive", file, ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.WriteDebug("Could not enumerate files in {0} while clearing attributes: {1}", null, "ClearReadOnlyAttributesRecursive", path, ex.Message);
            }

            // The directory's own attribute is cleared after its contents.
            try
            {
                var attrs = _fileSystem.GetAttributes(path);
                if ((attrs & System.IO.FileAttributes.ReadOnly) != 0)
                {
                    _fileSystem.SetAttributes(path, attrs & ~System.IO.FileAttributes.ReadOnly);
                    _log.WriteDebug("Cleared read-only from directory {0}", null, "ClearReadOnlyAttributesRecursive", path);
                }
            }
            catch (Exception ex)
            {
                _log.WriteDebug("Could not clear read-only from directory {0}: {1}", null, "ClearReadOnlyAttributesRecursive", path, ex.Message);
            }
        }
        catch (Exception ex)
        {
            _log.WriteDebug("Error clearing read-only attributes from {0}: {1}", null, "ClearReadOnlyAttributesRecursive", path, ex.Message);
        }
    }
}

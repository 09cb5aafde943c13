using ODSyncRemover.Models;

namespace ODSyncRemover.Interfaces;

internal interface IMountPointCleaner
{
    /// <summary>
    /// Unregisters and deletes the site's local sync folder; false when part of it is left.
    /// </summary>
    bool ProcessMountPoint(ExcludedSiteInfo site, bool doDelete);
}

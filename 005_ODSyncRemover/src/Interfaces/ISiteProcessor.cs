using ODSyncRemover.Models;

namespace ODSyncRemover.Interfaces;

internal interface ISiteProcessor
{
    /// <summary>
    /// Runs every cleanup step for one excluded site; false when a step left something behind.
    /// </summary>
    bool Process(ExcludedSiteInfo site, bool doDelete);
}

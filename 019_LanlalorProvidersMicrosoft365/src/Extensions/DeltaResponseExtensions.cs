using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Microsoft365.Models;
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Microsoft365.Extensions;

public static class DeltaResponseExtensions
{
    /// <summary>
    /// Null input gives null; without a cache nothing is filtered.
    /// </summary>
    public static List<Node> FilterBySiteState(this IEnumerable<Node> nodes, IMultiItemCacheWrapper<SPOSiteState> siteStateCache)
    {
        if (nodes == null)
            return nodes?.ToList();

        if (siteStateCache == null)
            return nodes.ToList();

        return nodes.Where(node => !ShouldExcludeNode(node, siteStateCache)).ToList();
    }

    private static bool ShouldExcludeNode(Node node, IMultiItemCacheWrapper<SPOSiteState> siteStateCache)
    {
        // Nodes without a site state entry are kept
        if (!siteStateCache.TryGetItem<SPOSiteState>(node.Id, out var siteState))
            return false;

        // If state is not valid then keep the drive
        if (siteState.IsExpired)
            return false;

        // If site is locked exclude the drive
        if (siteState.IsLocked)
            return true;

        // If doc libs are known to be not found exclude the drive
        if (siteState.HasDocLibs == false)
            return true;

        return false;
    }
}

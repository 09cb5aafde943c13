/*
 * Extra per-drive settings that Drive merges into its cloud setting JSON; SiteExclusions starts as
 * an empty list.
 */
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.CommonServices.Models;

public class AdditionalDriveProperties
{
    public ProviderCacheTypes ProviderCacheTypes { get; set; }

    public int DeltaCacheInstanceLifetimeInSeconds { get; set; }

    public List<SiteExclusion> SiteExclusions { get; set; } = [];
}

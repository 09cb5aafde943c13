/*
 * Builds the extra settings for each drive type. One cache mode, derived from the application
 * paths, is shared by five drive types. The Teams and SharePoint-sites entries also get site
 * exclusion lists read from registry values. The parameterless overload works out the cache mode
 * and hands it to the overload that builds the dictionary, which asks GetSiteExclusion for each
 * exclusion list.
 */
using System.Collections.Generic;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIO.Client.CommonServices.Implementations;
public class BifrostApiServiceHelper
{
    private readonly IApplicationPaths _applicationPaths;
    private readonly IRegistryKeyHelper _registryKeyHelper;
    public BifrostApiServiceHelper(IApplicationPaths applicationPaths, IRegistryKeyHelper registryKeyHelper)
    {
        _applicationPaths = applicationPaths;
        _registryKeyHelper = registryKeyHelper;
    }
    public Dictionary<PriverioDriveType, AdditionalDriveProperties> GenerateAdditionalDriveProperties()
    {
        // We want to know if the cache base path is set in the registry, and we want to know if there's been an attempt to un/redirect cache 
        var providerCacheSettings = string.IsNullOrEmpty(_applicationPaths.UserProviderCacheDirectoryPath) ? ProviderCacheTypes.None : _applicationPaths.CacheBasePathIsFromRegistry ? ProviderCacheTypes.RegistryCachePathUserCacheUnaltered : ProviderCacheTypes.RegistryCachePathUserCacheAltered;

        return GenerateAdditionalDriveProperties(providerCacheSettings);
    }
    /// <summary>
    /// Every call builds new property objects and reads both exclusion registry values again, so
    /// callers never share instances. The other three drive types get no SiteExclusions assignment.
    /// </summary>
    public Dictionary<PriverioDriveType, AdditionalDriveProperties> GenerateAdditionalDriveProperties(ProviderCacheTypes providerCacheSettings)
    {
        return new Dictionary<PriverioDriveType, AdditionalDriveProperties>{
            {PriverioDriveType.DirectSharePointSite, new AdditionalDriveProperties{ProviderCacheTypes = providerCacheSettings}},
            {PriverioDriveType.DynamicCustom, new AdditionalDriveProperties{ProviderCacheTypes = providerCacheSettings}},
            {PriverioDriveType.DynamicOneDriveShortcuts, new AdditionalDriveProperties{ProviderCacheTypes = providerCacheSettings}},
            {PriverioDriveType.DynamicMicrosoftTeams, new AdditionalDriveProperties{ProviderCacheTypes = providerCacheSettings, SiteExclusions = GetSiteExclusion(PriverioDriveType.DynamicMicrosoftTeams)}},
            {PriverioDriveType.DynamicSharePointSites, new AdditionalDriveProperties{ProviderCacheTypes = providerCacheSettings, SiteExclusions = GetSiteExclusion(PriverioDriveType.DynamicSharePointSites)}},
        };
    }

    /// <summary>
    /// Any exception from the registry read or from parsing its content becomes an empty list.
    /// Drive types other than the two handled ones also get an empty list, so callers see an empty
    /// list rather than an error.
    /// </summary>
    private List<SiteExclusion> GetSiteExclusion(PriverioDriveType driveType) {
        try
        {
            switch (driveType)
            {
                case PriverioDriveType.DynamicMicrosoftTeams:
                    var siteExMsTeams = new SiteExclusionsService(_registryKeyHelper.GetStringValue(null, "DynamicMicrosoftTeamsSiteExclusions"));
                    return siteExMsTeams.RetrieveContent();
                case PriverioDriveType.DynamicSharePointSites:
                    var siteExMsShare = new SiteExclusionsService(_registryKeyHelper.GetStringValue(null, "DynamicSharePointSitesSiteExclusions"));
                    return siteExMsShare.RetrieveContent();
            }
        }
        catch
        {
            return new List<SiteExclusion>();
        }
        return new List<SiteExclusion>();
    }
}

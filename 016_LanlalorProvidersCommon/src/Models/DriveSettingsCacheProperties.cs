/*
 * Describes a drive's provider cache settings: the endpoint, cache types and lifetimes, plus a
 * hash of the mapping properties' JSON form, so equal serialized properties give equal hashes.
 */
using PRIVERIO.Client.Common.Enums;
using Lanlalor.Providers.Common.Extensions;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Common.Models;

public class DriveSettingsCacheProperties
{
    public string SettingsHash { get; set; }

    public string EndPointName { get; set; }

    public ProviderCacheTypes ProviderCacheTypes { get; set; }

    public int CacheInstanceLifetimeInSeconds { get; set; }

    public int CacheItemLifetimeInSeconds { get; set; }

    public DriveSettingsCacheProperties(string endpointName, object mappingProperties, ProviderCacheTypes providerCacheTypes, int cacheInstanceLifetimeInSeconds, int? cacheItemLifetimeInSeconds = default)
    {
        // Serializing a null mappingProperties gives the text "null", so GetHashString is still
        // applied.
        var hashableSettingsJson = JsonConvert.SerializeObject(mappingProperties);

        EndPointName = endpointName;
        SettingsHash = hashableSettingsJson?.GetHashString();
        ProviderCacheTypes = providerCacheTypes;
        CacheInstanceLifetimeInSeconds = cacheInstanceLifetimeInSeconds;
        // When no item lifetime is passed, CacheItemLifetimeInSeconds keeps the int default of 0.
        if (cacheItemLifetimeInSeconds.HasValue)
        {
            CacheItemLifetimeInSeconds = cacheItemLifetimeInSeconds.Value;
        }
    }
}

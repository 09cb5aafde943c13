/*
 * Base for cached items: the creation time is fixed in UTC at construction, and expiry is that
 * time plus a lifetime that starts at zero and changes only through the explicitly implemented
 * SetLifetime.
 */
using Lanlalor.Providers.Common.Interfaces;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Common.Models;

public abstract class CacheDictionaryItem : ICacheDictionaryItem
{
    [JsonProperty]
    private readonly DateTime _createdTimeUtc;

    [JsonProperty]
    private TimeSpan _cacheItemLifetime;

    public string Key { get; set; }

    public bool IsExpired => DateTime.UtcNow > ExpiresAt;

    public DateTime ExpiresAt => _createdTimeUtc.Add(_cacheItemLifetime);

    protected CacheDictionaryItem()
    {
        _createdTimeUtc = DateTime.UtcNow;
        _cacheItemLifetime = TimeSpan.Zero;
    }

    void ICacheDictionaryItem.SetLifetime(TimeSpan lifetime)
    {
        _cacheItemLifetime = lifetime;
    }
}

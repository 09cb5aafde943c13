using System;

namespace Lanlalor.Providers.Types.Models
{
    /// <summary>
    /// What a cache storage persists: the serialised value with the version, settings hash and
    /// expiry it was written under, and which storage wrote it.
    /// </summary>
    public class CacheStorageEnvelope
    {
        public string CacheVersion { get; set; }
        public string SettingsHash { get; set; }
        public DateTime Expiry { get; set; }
        public DateTime LastUpdated { get; set; }
        public string CacheDataString { get; set; }
        public string CacheType { get; set; }

        public CacheStorageEnvelope(string cacheVersion, string settingsHash, DateTime expiry, string cacheDataString, string cacheType)
        {
            CacheVersion = cacheVersion;
            SettingsHash = settingsHash;
            Expiry = expiry;
            CacheDataString = cacheDataString;
            CacheType = cacheType;
            LastUpdated = DateTime.UtcNow;
        }
    }
}

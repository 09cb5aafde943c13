/*
 * Shared defaults for cache lifetimes, the cache format version, the cache file cleanup age and
 * the cache mutex wait. Each number is computed once from a TimeSpan and converted to a whole
 * number.
 */
using System;

namespace Lanlalor.Providers.Common.Constants
{
    public static class ProviderConstants
    {
        /// <summary>
        /// Three hours gives 10800 seconds.
        /// </summary>
        public static readonly int DefaultDeltaCacheInstanceLifetimeInSeconds = Convert.ToInt32((new TimeSpan(hours: 3, minutes: 0, seconds: 0)).TotalSeconds);
        /// <summary>
        /// 28 days gives 2419200 seconds; the five-day value on the next line gives 432000.
        /// </summary>
        public static readonly int DefaultSiteStateCacheInstanceLifetimeInSeconds = Convert.ToInt32((new TimeSpan(days: 28, hours: 0, minutes: 0, seconds: 0)).TotalSeconds);
        public static readonly int DefaultSiteStateCacheLifetimeInSeconds = Convert.ToInt32((new TimeSpan(days: 5, hours: 0, minutes: 0, seconds: 0)).TotalSeconds);

        public static readonly string CacheVersion = "3";
        
        /// <summary>
        /// The TimeSpan is negative, so this field holds -30 days, not 30.
        /// </summary>
        public static readonly int CacheFileCleanupTTLInDays = Convert.ToInt32((new TimeSpan(days: -30, hours: 0, minutes: 0, seconds: 0)).TotalDays);
        
        /// <summary>
        /// One minute gives 60 seconds.
        /// </summary>
        public static readonly int CacheMutexTimeoutInSeconds = Convert.ToInt32((new TimeSpan(hours: 0, minutes: 1, seconds: 0)).TotalSeconds);
        
    }
}

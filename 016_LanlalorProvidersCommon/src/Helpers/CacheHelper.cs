namespace Lanlalor.Providers.Common.Helpers
{
    public static class CacheHelper
    {
        private const int MinShortDispersionMinutes = 1;
        private const int MaxShortDispersionMinutes = 2;

        /// <remarks>
        /// Used for caching things like user information, which is usually shared between multiple files,
        /// Dispersion will be 60 seconds plus a random of up to 120 seconds, but won't exceed the lifetime value.
        /// </remarks>
        public static int CalculateShortDispersionValue(int lifetimeInSeconds)
        {
            int min = (int)TimeSpan.FromMinutes(MinShortDispersionMinutes).TotalSeconds;
            int max = (int)TimeSpan.FromMinutes(MaxShortDispersionMinutes).TotalSeconds;
            // Next excludes its upper bound, so randomSecs is 1 to 119 and the result is 61 to 179
            // seconds before the cap.
            int randomSecs = new Random().Next(1, max);
            // A lifetime under 61 seconds always comes back unchanged, because the cap wins.
            return Math.Min(min + randomSecs, lifetimeInSeconds);
        }

        /// <remarks>
        /// Used for caching and expiring information that is dedicated to Drive or File.
        /// Typically the cache lifetime would be around 15 minutes.
        /// We don't want all files from a Drive expiring for their external refresh at the same time
        /// So we use cache dispersion to randomly cache out by being between +/- a 1/3 of the lifetime in seconds.
        /// </remarks>
        public static int CalculateCacheDispersionValue(int lifetimeInSeconds)
        {
            int dispersion = 0;
            // This returns only the offset, not lifetime plus offset. For 900 seconds, max is 301,
            // so the offset lies between -299 and +300.
            int max = (int)Math.Ceiling(lifetimeInSeconds / new decimal(3)) + 1;
            int randomSecs = new Random().Next(1, max);
            // Parity picks the sign: even values lengthen the lifetime and odd values shorten it.
            if (randomSecs % 2 == 0)
            {
                dispersion += randomSecs;
            }
            else
            {
                dispersion -= randomSecs;
            }

            return dispersion;
        }

        public static DateTime GenerateExpiry(TimeSpan cacheLifetime)
        {
            return DateTime.UtcNow.AddSeconds(cacheLifetime.TotalSeconds);
        }
    }
}

/*
 * Turns HTTP header collections into HAR header records. Each header value becomes its own record,
 * so a header with several values turns into several entries with the same name.
 */
using System.Net.Http.Headers;
using BriteNex.Client.Har.Models;

namespace BriteNex.Client.Har.Extensions
{
    internal static class HarHeaderExtensions
    {
        /// <summary>
        /// Compared case-insensitively, so these credential headers are dropped from every capture
        /// whatever their casing.
        /// </summary>
        private static readonly string[] excludedHeaderNames = ["Authorization", "Proxy-Authorization"];

        public static List<HarHeader> ToHarHeaders(this HttpHeaders headers)
        {
            return headers
                .Where(header => !excludedHeaderNames.Any(excluded => excluded.Equals(header.Key, StringComparison.OrdinalIgnoreCase)))
                .SelectMany(header => header.Value.Select(value => new HarHeader
                {
                    Name = header.Key,
                    Value = value
                }))
                .ToList();
        }
    }
}

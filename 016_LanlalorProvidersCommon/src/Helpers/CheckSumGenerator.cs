/*
 * Converts a Base64 hash string into lowercase hex, returning null for null, empty or undecodable
 * input.
 */
using System;
using System.Security.Cryptography;

namespace Lanlalor.Providers.Common.Helpers
{
    public static class CheckSumGenerator
    {
        public static string QuickXOrHashToHex(string quickXOrHash)
        {
            if (string.IsNullOrEmpty(quickXOrHash)) return null;

            try
            {
                // Turn Base64 -> bytes -> hex string
                var bytes = Convert.FromBase64String(quickXOrHash);
                // For example "AQI=" decodes to bytes 01 02, BitConverter gives "01-02", and
                // removing the dashes leaves "0102".
                return BitConverter.ToString(bytes)
                        .Replace("-", "")
                        .ToLower();
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}

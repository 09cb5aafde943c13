using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Lanlalor.Providers.Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Sanitises the given path by replacing invalid characters with '|' and then
        /// trying to condense the string to a fewer number of characters.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string SanitisePath(this string path)
        {
            // Both sets are joined so one pattern covers characters invalid in either a file name
            // or a path.
            string invalidChars = new string(Path.GetInvalidFileNameChars())
                            + new string(Path.GetInvalidPathChars());

            var pattern = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));

            // Each invalid character becomes a '|' marker first so runs of them can be collapsed
            // below.
            var newFilename = pattern.Replace(path, "|");

            var regex = new Regex("[|]{2,}");
            // Runs of two or more markers become one space, then any single marker also becomes a
            // space, e.g. "a<>b:c" gives "a b c".
            return RemoveInvalidEndings(regex.Replace(newFilename, " ").Replace("|", " "));
        }

        /// <summary>
        /// Sanitises the given path by removing invalid characters as well as
        /// all commas and dots.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string SanitisePathV2(this string path)
        {
            string invalidChars = new string(Path.GetInvalidFileNameChars())
                            + new string(Path.GetInvalidPathChars());

            var pattern = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));

            // Unlike SanitisePath, invalid characters are dropped without leaving a space, and
            // every comma and dot is removed too, so "v1.2, final" gives "v12 final".
            var newFilename = pattern.Replace(path, "");

            return RemoveInvalidEndings(newFilename.Replace(",", "").Replace(".",""));
        }

        /// <summary>
        /// Trims twice so trailing dots hidden behind spaces go too, e.g. "name . " gives "name".
        /// </summary>
        private static string RemoveInvalidEndings(string path)
        {
            // remove ending '.', followed by any number of space, i.e. " . " => ""
            return path.Trim().TrimEnd('.').Trim();
        }

        /// <summary>
        /// Returns the SHA-256 of the UTF-8 text as 64 uppercase hex characters, or null for null
        /// or empty input.
        /// </summary>
        public static string GetHashString(this string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
                return null;

            StringBuilder sb = new StringBuilder();
            foreach (byte b in GetHash(inputString))
                sb.Append(b.ToString("X2"));

            return sb.ToString();
        }

        private static byte[] GetHash(string inputString)
        {
            using (HashAlgorithm algorithm = SHA256.Create())
                return algorithm.ComputeHash(Encoding.UTF8.GetBytes(inputString));
        }

        public static string SPOSafePath(this string path)
        {
            return Uri.EscapeDataString(path);
        }

        /// <summary>
        /// Only a leading match is swapped; the same text later in the string is kept, e.g.
        /// ("abcab", "ab", "X") gives "Xcab".
        /// </summary>
        public static string ReplaceFromStart(this string str, string startString, string replace)
        {
            if (!str.StartsWith(startString))
                return str;

            return replace + str.Substring(startString.Length);
        }
    }
}

/*
 * Maps file extensions to co-authoring apps and rewrites URL strings for co-authoring use: one
 * method percent-escapes a fixed set of characters, and another turns selected percent-encoded
 * UTF-8 sequences back into literal characters. All methods are static and share only a read-only
 * lookup table.
 */
using System.IO;
using Lanlalor.Providers.Types.Enums;
using System.Collections.Generic;
using Lanlalor.Providers.Types.Models;
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Common.Helpers
{
    public static class CoAuthHelpers
    {
        /// <summary>
        /// Keys include the leading dot because Path.GetExtension returns it, and the comparer
        /// ignores case, so ".XLSM" and ".xlsm" both resolve to Excel.
        /// </summary>
        private static readonly Dictionary<string, CoAuthSupportedApp> _coAuthExtMap =
            new(StringComparer.OrdinalIgnoreCase)
            {
                { ".docx", CoAuthSupportedApp.Word },
                { ".pptx", CoAuthSupportedApp.PowerPoint },
                { ".ppsx", CoAuthSupportedApp.PowerPoint },
                { ".xlsx", CoAuthSupportedApp.Excel },
                { ".xlsb", CoAuthSupportedApp.Excel },
                { ".xlsm", CoAuthSupportedApp.Excel },
            };

        public static CoAuthSupportedApp GetCoAuthSupportedAppForPath(string path)
        {
            var ext = Path.GetExtension(path);

            // A null path gives a null extension and a name without a dot gives an empty one;
            // both, and any unlisted extension such as ".doc", fall through to Undefined.
            if (
                !string.IsNullOrEmpty(ext)
                && _coAuthExtMap.TryGetValue(ext, out var normalized)
            )
                return normalized;

            return CoAuthSupportedApp.Undefined;
        }

        public static string EscapeUnsafeCharacters(string input)
        {
            // The percent sign is replaced first so percent signs added by later replacements are
            // not escaped again; "a b%" becomes "a b%25" and then "a%20b%25".
            return input
                .Replace("%", "%25")
                .Replace(" ", "%20")
                .Replace("#", "%23")
                .Replace("{", "%7B")
                .Replace("}", "%7D")
                .Replace("|", "%7c")
                .Replace("\\", "%5C")
                .Replace("^", "%5E")
                .Replace("~", "%7E")
                .Replace("[", "%5B")
                .Replace("]", "%5D")
                .Replace("`", "%60");
        }


        // Ensure special characters in the URL rendered correctly in CoAuth apps in browser.
        // Reverts the escaping performed by the Uri constructor for some special/extended characters.
        public static string AdjustEscapedStringForCoauth(string input)
        {
            // Replace is ordinal and case-sensitive, so only the uppercase hex sequences listed
            // here are restored and lowercase forms of the same bytes are left as they are.
            return input
                // em dash (—) and en-dash (–)
                .Replace("%E2%80%93", "–")
                .Replace("%E2%80%94", "—")
                // Latin special
                .Replace("%C3%A6", "æ").Replace("%C3%86", "Æ")
                .Replace("%C3%B8", "ø").Replace("%C3%98", "Ø")
                .Replace("%C3%A5", "å").Replace("%C3%85", "Å")
                // Polish special (and others)
                .Replace("%C4%85", "ą").Replace("%C4%84", "Ą")
                .Replace("%C4%87", "ć").Replace("%C4%86", "Ć")
                .Replace("%C4%99", "ę").Replace("%C4%98", "Ę")
                .Replace("%C5%82", "ł").Replace("%C5%81", "Ł")
                .Replace("%C5%84", "ń").Replace("%C5%83", "Ń")
                .Replace("%C3%B3", "ó").Replace("%C3%93", "Ó")
                .Replace("%C5%9B", "ś").Replace("%C5%9A", "Ś")
                .Replace("%C5%BA", "ź").Replace("%C5%B9", "Ź")
                .Replace("%C5%BC", "ż").Replace("%C5%BB", "Ż");
        }
    }
}

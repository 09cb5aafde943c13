/*
 * Static helpers for strings and paths. One truncates text in the middle with an ellipsis, and the
 * others wrap System.IO.Path to get names, parents and extensions and to check path roots.
 */
using System.Text.RegularExpressions;

namespace PRIVERIO.Client.DomainModel.Helpers
{
    public class TextHelpers
    {
        public static string TruncateString(string input, int maxLength)
        {
            if (string.IsNullOrEmpty(input))
            {
                return input;
            }

            if (input.Length <= maxLength)
            {
                return input;
            }

            try
            {
                // Removes ceil(excess/2) characters on each side of the midpoint and joins the
                // halves with "...". Example: 10 characters with maxLength 6 gives an excess of 4
                // and a midpoint of 5. It keeps characters 0-2 and 7-9, giving 9 characters in
                // all. In general the output has maxLength+3 characters for an even excess and
                // maxLength+2 for an odd one.
                int truncationLength = input.Length - maxLength;
                int halfLength = input.Length / 2;
                string result = input.Substring(0, halfLength - (int)Math.Ceiling(truncationLength / 2d)) + "..." + input.Substring(halfLength + (int)Math.Ceiling(truncationLength / 2d));
                // When the excess is only 1 or 2, the ellipsis would make the text longer, so the
                // input is returned unchanged.
                return input.Length <= result.Length ? input : result;
            }
            catch
            {
                // Any exception returns the input unchanged. One example is a negative maxLength,
                // which gives a negative Substring length.
                return input;
            }
        }

        public static string GetFileName(string path)
        {
            return System.IO.Path.GetFileName(path); // this checks for invalid path chars
        }

        public static string GetLocalParentPath(string path)
        {
            return System.IO.Path.GetDirectoryName(path);
        }

        public static string GetFileExtension(string path)
        {
            return System.IO.Path.GetExtension(path);
        }

        public static string GetRemoteParentPath(string path)
        {
            var result = System.IO.Path.GetDirectoryName(path);

            if (!string.IsNullOrEmpty(result))
            {
                // Turns the separators into forward slashes, so a parent of a\b becomes a/b.
                result = result.Replace(@"\", "/");
            }

            return result;
        }

        public static bool GetLocalPathIsUnknown(string path)
        {
            // A path is unknown when it has no root or its root does not start with a letter. So
            // C:\x counts as known, while \x or a UNC path counts as unknown.
            var root = System.IO.Path.GetPathRoot(path);
            if (string.IsNullOrEmpty(root)) return true;

            var pattern = @"^[a-zA-Z]";
            var regEx = new Regex(pattern);
            return !regEx.IsMatch(root);
        }

        public static bool GetRemotePathIsUnknown(string path)
        {
            return string.IsNullOrEmpty(path);
        }
    }
}

using System.Text.RegularExpressions;

namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// Item to exclude when uploading.
    /// </summary>
    public class UploadExclusion
    {
        /// <summary>
        /// The type of exclusion to check for.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// The value to exclude. If Type is "Regex" then the string is a C#-compatible regex.
        /// </summary>
        public string Value { get; set; }
    }
}

namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Defines an expand version for a specific object version. This is used to rewrite the $expand statement in OData.
    /// Expanded Object will be of the defined version.
    /// </summary>
    /// <param name="version">Object=Expand version in format objectVersion=expandVersion</param>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ExpandVersionAttribute : Attribute
    {
        /// <summary>
        /// The argument must hold "=", as in "2=1"; without it versions[1] throws
        /// IndexOutOfRangeException. Any text after a second "=" is dropped.
        /// </summary>
        public ExpandVersionAttribute(string version)
        {
            string[] versions = version.Split('=');
            ObjectVersion = versions[0];
            ExpandVersion = versions[1];
        }

        public string ObjectVersion { get; }
        public string ExpandVersion { get; }
    }
}

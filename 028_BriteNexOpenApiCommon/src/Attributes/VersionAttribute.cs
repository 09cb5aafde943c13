namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Specifies version to which the property is entitled.
    /// </summary>
    /// <param name="version">A string representing the API version. e.g., v1, v2.</param>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class VersionAttribute(string version) : Attribute
    {
        /// <summary>
        /// AllowMultiple lets one property be listed for several versions.
        /// </summary>
        public readonly string Version = version;
    }
}

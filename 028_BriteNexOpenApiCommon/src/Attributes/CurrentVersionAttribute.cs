namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Represents an attribute that specifies the current version of a class.
    /// </summary>
    /// <remarks>This attribute is typically applied to classes to indicate their version number, which can
    /// be useful for versioning and compatibility checks. The version is stored as a read-only field and can be
    /// accessed through the <see cref="Version"/> field.</remarks>
    [AttributeUsage(AttributeTargets.Class)]
    public class CurrentVersionAttribute(string version) : Attribute
    {
        /// <summary>
        /// The version is stored exactly as given, so comparisons see the same spelling the
        /// attribute was written with.
        /// </summary>
        public readonly string Version = version;
    }
}

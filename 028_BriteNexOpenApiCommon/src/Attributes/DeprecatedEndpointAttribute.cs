namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Indicates that the method is deprecated and should be replaced with another endpoint.
    /// </summary>
    /// <remarks>Use this attribute to mark API methods that are scheduled for removal or replacement. This
    /// helps developers transition to the recommended endpoint before support ends.</remarks>
    [AttributeUsage(AttributeTargets.Class)]
    public class DeprecatedEndpointAttribute(string replacementEndpoint, string deprecationDate) : Attribute
    {
        /// <summary>
        /// Both values are kept as plain strings; nothing here checks the endpoint or parses the
        /// date.
        /// </summary>
        public readonly string ReplacementEndpoint = replacementEndpoint;
        public readonly string DeprecationDate = deprecationDate;
    }
}

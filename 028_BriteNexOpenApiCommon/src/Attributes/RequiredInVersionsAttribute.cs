namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Requires this attribute to be set in specific versions.
    /// </summary>
    /// <remarks>Use this attribute to mark properties that are required in specific API versions.</remarks>
    /// <param name="versions">Declared versions in which this contract is required as array.</param>
    [AttributeUsage(AttributeTargets.Property)]
    public class RequiredInVersionsAttribute(params string[] versions) : Attribute
    {
        /// <summary>
        /// The array is stored by reference, so it should not be changed after the attribute is
        /// built.
        /// </summary>
        public readonly string[] Versions = versions;
    }
}

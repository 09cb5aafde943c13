namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Specifies an alias for a property, which can be useful when the property name in code differs from the name used in an API or data model.
    /// </summary>
    /// <remarks>This attribute is typically applied to class properties to map them to a different name for serialization, API contracts, or other scenarios
    /// where a custom identifier is required. The alias is available at runtime for use by serialization or mapping libraries that support attribute-based
    /// configuration.</remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class AliasAttribute(string alias) : Attribute
    {
        /// <summary>
        /// The alias is a public readonly field, not a property, so reflection code must read it
        /// through the field.
        /// </summary>
        public readonly string Alias = alias;
    }
}

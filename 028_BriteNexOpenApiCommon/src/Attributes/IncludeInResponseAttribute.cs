namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Includes the value from standard Response Contracts. Duplicate from ExcludeFromResponseAttribute.
    /// </summary>
    /// <remarks>Apply this attribute to a property in a collection class to include the value from being
    /// processed by response contracts. This can be useful for properties that should be included in the output of
    /// API responses or other data serialization scenarios where the property is required.</remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class IncludeInResponseAttribute : Attribute
    {
        /// <summary>
        /// A plain marker with no settings; it is the opposite of ExcludeFromResponseAttribute, so
        /// the two should not be set on one property.
        /// </summary>
        public IncludeInResponseAttribute() { }
    }
}

namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Excludes the value from standard Response Contracts. Duplicate from IncludeInResponseAttribute.
    /// </summary>
    /// <remarks>Apply this attribute to a property in a collection class to exclude the value from being
    /// processed by response contracts. This can be useful for properties that should not be included in the output of
    /// API responses or other data serialization scenarios where the property is not required.</remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExcludeFromResponseAttribute : Attribute
    {
        /// <summary>
        /// A plain marker with no settings; it is the opposite of IncludeInResponseAttribute, so
        /// the two should not be set on one property.
        /// </summary>
        public ExcludeFromResponseAttribute() { }
    }
}

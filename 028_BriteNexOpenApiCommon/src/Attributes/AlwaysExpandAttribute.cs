namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Specifies that the associated value should always be expanded when applied to a property in a collection class.
    /// </summary>
    /// <remarks>Use this attribute to indicate that a containment property within a collection class should
    /// always be included in serialization, overriding the default behavior. The attribute has no effect if applied
    /// outside the context of a collection class.</remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class AlwaysExpandAttribute : Attribute
    {
        /// <summary>
        /// This is a plain marker with no settings; its presence alone asks for the property to be
        /// expanded every time.
        /// </summary>
        public AlwaysExpandAttribute() { }
    }
}

namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Specifies that the property should be treated as the 'Value' property for a dynamic model.
    /// </summary>
    /// <remarks>DO NOT EDIT - THIS ATTRIBUTE IS AUTO GENERATED. Apply this attribute to a property in a collection class to indicate that it contains
    /// manually defined dynamic model value. If the attribute is applied multiple times, only the first application is
    /// used.</remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class DynamicModelValueAttribute : Attribute
    {
        public DynamicModelValueAttribute() { }
    }
}

namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Specifies that the property should be treated as the 'Data' property for a dynamic model.
    /// </summary>
    /// <remarks>DO NOT EDIT - THIS ATTRIBUTE IS AUTO GENERATED. Apply this attribute to a property in a collection class to indicate that it contains
    /// manually defined dynamic model data or that it is the 'Data' property for an IDynamicModel. If
    /// the attribute is applied multiple times, only the first application is used.</remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class DynamicModelDataAttribute : Attribute
    {
        public DynamicModelDataAttribute() { }
    }
}

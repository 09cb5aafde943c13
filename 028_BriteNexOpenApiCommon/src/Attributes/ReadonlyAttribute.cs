namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Represents an attribute that indicates the target property is readonly. Attribute can be used in collection classes.
    /// </summary>
    /// <remarks>DO NOT EDIT - THIS ATTRIBUTE IS AUTO GENERATED. Apply this attribute to a property in a collection class to indicate that it should always be readonly.
    /// This is used when recording writable and references properties.</remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class ReadonlyAttribute : Attribute
    {
        public ReadonlyAttribute() { }
    }
}

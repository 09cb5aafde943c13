namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Indicates that the property has root attribute nullable. Attribute can be used in collection classes.
    /// </summary>
    /// <remarks>DO NOT EDIT - THIS ATTRIBUTE IS AUTO GENERATED. Apply this attribute to a property in a collection class to indicate that it should always be nullable.
    /// This is used when recording versions - some default values are ignored as they are the default for a data type. So
    /// int will default to 0 and not be recorded. Setting the attribute will keep that value.</remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class NullableAttribute : Attribute
    {
        public NullableAttribute() { }
    }
}

namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Defines a contract type to be returned as a response.
    /// </summary>
    /// <remarks>DO NOT EDIT - THIS ATTRIBUTE IS AUTO GENERATED. This attribute is typically applied to methods to indicate the expected return type from a
    /// call. It can be used in conjunction with other attributes such as [Required] and [ScaffoldColumn] to further
    /// specify the behavior of the method.</remarks>
    [AttributeUsage(AttributeTargets.Class)]
    public class ResponseContractAttribute(Type type, bool isCollection) : Attribute
    {
        public Type ContractType { get; } = type;
        public bool IsCollection { get; } = isCollection;
    }
}

namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Defines a contract type to be expected as a request, which optionally can be unpacked in a method.
    /// </summary>
    /// <remarks>DO NOT EDIT - THIS ATTRIBUTE IS AUTO GENERATED. This attribute is typically applied to methods to indicate that
    /// the argument must be of the specified type. The attribute is also, optionally, used to unpack the contract
    /// properties into the method arguments.</remarks>
    [AttributeUsage(AttributeTargets.Class)]
    public class RequestContractAttribute(Type type) : Attribute
    {
        public Type ContractType { get; } = type;
    }
}

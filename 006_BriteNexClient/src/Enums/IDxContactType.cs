/*
 * Default is 1, Supplier 2, Customer 3 and Partner 4.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum IDxContactType
{
    Default = 1,
    Customer = 3,
    Supplier = 2,
    Partner = 4,
}

/*
 * Eight user kinds numbered 1 to 8; Default is 1 and Guest is 8, listed out of order.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum IDxUserType
{
    Employee = 2,
    Default = 1,
    Contractor = 3,
    Shared = 7,
    Faculty = 4,
    Student = 5,
    Guest = 8,
    TemporaryWorker = 6,
}

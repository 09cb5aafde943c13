/*
 * Default is 1, POS 2, Printer 3 and Computer 4.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum IDxDeviceType
{
    Default = 1,
    POS = 2,
    Computer = 4,
    Printer = 3,
}

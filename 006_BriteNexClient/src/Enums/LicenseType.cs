/*
 * Trial is 1 and Full is 2; 0 names neither.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum LicenseType
{
    Full = 2,
    Trial = 1,
}

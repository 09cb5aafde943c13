/*
 * Critical is 1 and Warning is 2, so Critical has the lower number.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum SeverityType
{
    Warning = 2,
    Critical = 1,
}

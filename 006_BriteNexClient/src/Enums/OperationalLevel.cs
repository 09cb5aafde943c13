/*
 * Only NormalMode (1) and ImmediateSuspensionMode (4) exist; 2 and 3 are unnamed.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum OperationalLevel
{
    ImmediateSuspensionMode = 4,
    NormalMode = 1,
}

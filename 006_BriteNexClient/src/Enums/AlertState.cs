/*
 * Enabled is 1 and Disabled is 2; 0 names neither.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AlertState
{
    Enabled = 1,
    Disabled = 2,
}

/*
 * Enabled is 1, Disabled 2, Deleted 3, Active 4 and InActive 5.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum ObjectStatus
{
    Enabled = 1,
    Active = 4,
    Disabled = 2,
    InActive = 5,
    Deleted = 3,
}

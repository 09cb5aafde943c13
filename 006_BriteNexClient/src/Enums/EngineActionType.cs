/*
 * Six actions numbered 1 to 6; Create is 1 and Ignore is 6.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum EngineActionType
{
    Undelete = 5,
    Delete = 4,
    Ignore = 6,
    Update = 2,
    Create = 1,
    JoinWithoutUpdate = 3,
}

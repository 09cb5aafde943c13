/*
 * Add is 1, Update 2 and Remove 3, though Remove is listed before Update.
 */
namespace BriteNex.Client.Enums;

/// <summary>Type of future action</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum PendingMultiValueActionType
{
    Add = 1,
    Remove = 3,
    Update = 2,
}

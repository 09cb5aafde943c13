/*
 * Same names and numbers as OrganizationType, so a numeric cast between them keeps the name.
 */
namespace BriteNex.Client.Enums;

/// <summary>The type of entity</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum EntityTypes
{
    TelmeMex = 1,
    Customer = 4,
    Distributor = 2,
    Partner = 3,
}

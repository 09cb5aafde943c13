/*
 * Numbers match EntityTypes: TelmeMex is 1 through Customer at 4.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum OrganizationType
{
    TelmeMex = 1,
    Customer = 4,
    Distributor = 2,
    Partner = 3,
}

/*
 * MSGraphDriveItem is 1, MSGraphTeamsTeam 2 and MSGraphTeamsChannel 3.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum PriverioResourceType
{
    MSGraphTeamsChannel = 3,
    MSGraphTeamsTeam = 2,
    MSGraphDriveItem = 1,
}

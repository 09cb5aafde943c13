/*
 * Flags set in which each member is one bit, so choices combine: SitesWithoutGroup | MsTeamsSites
 * is 2 + 8 = 10.
 */
namespace BriteNex.Client.Enums;

/// <summary>Which type of additional sites to discover</summary>
[global::System.Flags]
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AdditionalSiteTypes
{
    SitesWithoutGroup = 2,
    CommunicationSitesWithoutGroup = 4,
    MsTeamsSites = 8,
    ArchivedTeams = 16,
    AnonymousAccessSites = 1,
    MsTeamsOnly = 32,
}

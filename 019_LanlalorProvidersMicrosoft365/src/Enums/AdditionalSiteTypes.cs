/*
 * Bit flags for extra site kinds; each value is a power of two, so kinds combine, e.g. 2 | 8 = 10.
 */
namespace Lanlalor.Providers.Microsoft365.Enums;

[Flags]
public enum AdditionalSiteTypes
{
  None = 0,
  AnonymousAccessSites = 1,
  SitesWithoutGroup = 2,
  CommunicationSitesWithoutGroup = 4,
  MsTeamsSites = 8,
  ArchivedTeams = 16,
  MsTeamsOnly = 32
}

/*
 * Kinds of Microsoft Graph resource: a drive item, a Teams team or a channel.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum CloudResourceType
    {
        MSGraphDriveItem,
        MSGraphTeamsTeam,
        MSGraphTeamsChannel,
    }
}

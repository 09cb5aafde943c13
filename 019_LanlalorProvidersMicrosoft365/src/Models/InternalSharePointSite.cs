/*
 * Plain data holder for a SharePoint site: its identifiers, names and web URL, Teams and archive
 * flags, group membership, lock state and custom name, with no validation or logic.
 */
namespace Lanlalor.Providers.Microsoft365.Models
{
    public class InternalSharePointSite
    {
        public string? UniqueId { get; set; }
        public string? SiteId { get; set; }
        public string? Name { get; set; }
        public string? DisplayName { get; set; }
        public string? WebUrl { get; set; }
        public bool IsTeam {  get; set; }
        public bool IsTeamArchived { get; set; }
        public bool HasGroupMembership { get; set; }
        public string? GroupId { get; set; }
        public string? LockedState { get; set; }
        public string? CustomSiteName { get; set; }
    }
}

/*
 * Flat record of one site or library result: titles, URLs, template, site, web, list and group
 * IDs, content class, Team and document-library flags, and lock state. Every string may be null
 * and both booleans default to false.
 */
namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    /// <summary>
    /// Represents SharePoint Online site item read from a Query.postquery response.
    /// </summary>
    public class SharePointQueryItem
    {
        public string? Title { get; set; }
        public string? CustomSiteName { get; set; }
        public string? Url { get; set; }
        public string? ParentLink { get; set; }
        public string? WebTemplate { get; set; }
        public string? SiteId { get; set; }
        public string? WebId { get; set; }
        public string? ContentClass { get; set; }
        public string? ListId { get; set; }
        public string? GroupId { get; set; }
        public bool IsTeam { get; set; }
        public bool IsDocLib { get; set; }
        public string? LockedState { get; set; }
    }
}

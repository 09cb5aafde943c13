/*
 * Property bag for a channel as read from Microsoft Graph, with identity, description, email,
 * files folder URL, membership type and archive flag; the creation time stays a raw string.
 */
using Lanlalor.Providers.Microsoft365.Enums;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class Channel
    {
        public string? Id { get; set; }
        
        public string? DisplayName { get; set; }

        public string? Description { get; set; }

        public bool IsFavoriteByDefault { get; set; }

        public string? Email { get; set; }

        public string? FilesFolderWebUrl { get; set; }

        public MembershipTypes MembershipType { get; set; }

        public string? CreatedDateTime { get; set; }

        public bool IsArchived { get; set; }
    }
}

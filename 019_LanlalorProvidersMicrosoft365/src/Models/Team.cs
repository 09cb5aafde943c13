/*
 * Team record with identity, description, visibility and archive flag; creation time is kept as a
 * string, plus an IsExcluded flag.
 */
using Lanlalor.Providers.Microsoft365.Enums;

namespace Lanlalor.Providers.Microsoft365.Models
{
    public class Team
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public TeamVisibilityType Visibility { get; set; }

        public bool IsArchived { get; set; }

        public string CreatedDateTime { get; set; }

        public bool IsExcluded { get; set; }
    }
}

/*
 * Cache dictionary item holding a team's archive flag; the constructor's siteId argument is stored
 * as TeamId.
 */
using Lanlalor.Providers.Common.Models;

namespace Lanlalor.Providers.Microsoft365.Models
{
    public class TeamArchiveState : CacheDictionaryItem
    {
        public string TeamId { get; set; }
        public bool IsArchived { get; set; }

        public TeamArchiveState(string siteId, bool isArchived)
        {
            TeamId = siteId;
            IsArchived = isArchived;
        }
    }
}

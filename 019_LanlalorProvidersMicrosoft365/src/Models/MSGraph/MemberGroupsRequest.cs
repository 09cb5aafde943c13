/*
 * Request body carrying one flag, SecurityEnabledOnly, which defaults to false.
 */
using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class MemberGroupsRequest
    {
        public bool SecurityEnabledOnly { get; set; }
    }
}

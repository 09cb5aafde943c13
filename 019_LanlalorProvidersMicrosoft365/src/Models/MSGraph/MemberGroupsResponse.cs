/*
 * Response whose Value carries a list of strings, null unless set.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class MemberGroupsResponse
    {
        public List<string> Value { get; set; }
    }
}

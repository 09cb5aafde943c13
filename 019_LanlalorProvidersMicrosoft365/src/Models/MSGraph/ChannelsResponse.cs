/*
 * Two wrappers for a list of Channel objects; the generic one never uses its type argument T.
 */
using System.Collections.Generic;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class ChannelsResponse<T> where T : class
    {
        public List<Channel> Value { get; set; }
    }

    public class ChannelsResponse
    {
        public List<Channel> Value { get; set; }
    }
}

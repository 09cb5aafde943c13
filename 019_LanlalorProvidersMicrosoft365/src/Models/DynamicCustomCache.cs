/*
 * Holds a list of cached entries, each pairing an Id with a mapping state and an optional Node;
 * the list starts empty rather than null.
 */
using System.Collections.Generic;
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Microsoft365.Models
{
    public class DynamicCustomCacheEntry
    {
        public string Id { get; set; } = string.Empty;

        public DynamicCustomCacheEntryState MappingState { get; set; }

        public Node? DeltaNode { get; set; }
    }

    public class DynamicCustomCache
    {
        public List<DynamicCustomCacheEntry> Entries { get; set; } = new List<DynamicCustomCacheEntry>();
    }
}

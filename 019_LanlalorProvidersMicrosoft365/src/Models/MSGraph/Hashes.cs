using System;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// Hash values returned by the file system info from MS Graph.
    /// </summary>
    public class Hashes
    {
        /// <summary>
        /// The only hash read from Graph responses; other hash kinds are ignored on
        /// deserialization.
        /// </summary>
        public String QuickXorHash { get; set; }
    }
}

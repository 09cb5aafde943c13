/*
 * One delta result: the sync root ID, continuation token, changed nodes and delta type.
 */
using System.Collections.Generic;
using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Types
{
    public class DeltaResponse
    {
        public string DeltaSyncRootId { get; set; }

        public string DeltaToken { get; set; }

        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public List<Node> DeltaNodes { get; set; } = new List<Node>();

        public DeltaType DeltaType { get; set; }
    }
}

namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// A cloud item as the provider reports it in deltas and lookups: the update fields plus the
    /// kind of node and, for nodes that stand for another drive, the link to map it.
    /// </summary>
    public class Node : NodeUpdate
    {
        /// <summary>
        /// The kind of node
        /// </summary>
        public NodeType NodeType { get; set; }

        /// <summary>
        /// cdmlink:// link the core maps into a drive of its own; null for plain items
        /// </summary>
        public string RemoteLink { get; set; }
    }
}

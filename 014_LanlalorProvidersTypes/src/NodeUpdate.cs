namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// A client-side marker to generate a remote update to certain aspects of an item in the cloud
    /// </summary>
    public class NodeUpdate
    {
        /// <summary>
        /// The Id for this node
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The parent Id for this node
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// The remote path for this node [DO NOT USE FOR CALCULATIONS -- HERE FOR DISPLAY ONLY]
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// The size in bytes for this node
        /// </summary>
        public long? Size { get; set; }

        /// <summary>
        /// The ctag for this node
        /// </summary>
        public string ContentTag { get; set; }

        /// <summary>
        /// The creation date of this node, as a timestamp string
        /// </summary>
        public string CreatedTime { get; set; }

        /// <summary>
        /// The modified date of this node, as a timestamp string
        /// </summary>
        public string ModifiedTime { get; set; }

        /// <summary>
        /// Set to true if the item is deleted
        /// </summary>
        public bool? Deleted { get; set; }

        /// <summary>
        /// Provider modules can store more data here for this node
        /// </summary>
        public ProviderProperties ProviderProperties { get; set; }
    }
}

namespace Lanlalor.Providers.Microsoft365.Models.Bifrost
{
    /// <summary>
    /// Contains configuration properties related to dealing with direct MS OneDrive.
    /// Used for deserializing settings hosted in Bifrost.
    /// </summary>
    public class DirectOneDriveProperties
    {
        /// <summary>
        /// Configure deep link folder path to subscribed directory path.
        /// </summary>
        public string DeepLinkFolderPath { get; set; } = string.Empty;

        /// <summary>
        /// Configure root of tree to list subscribed objects.
        ///
        /// SubTreeRootId overridoes DeepLinkFolderPath.
        /// </summary>
        public string SubTreeRootId { get; set; } = string.Empty;

        /// <summary>
        /// Newtonsoft calls this by naming convention to leave out an empty SubTreeRootId when
        /// serializing.
        /// </summary>
        public bool ShouldSerializeSubTreeRootId()
        {
            // Null and empty both count as unset.
            return !string.IsNullOrEmpty(this.SubTreeRootId);
        }
    }
}

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.Bifrost
{
    /// <summary>
    /// Contains configuration properties related to dealing with direct MS SharePoint Document Library stored in a SharePoint Site.
    /// Used for deserializing settings hosted in Bifrost.
    /// </summary>
    public class DirectSharePointDocumentLibraryProperties
    {
        /// <summary>
        /// URL that can access a single SharePoint Site.
        /// </summary>
        public string Url { get; set; } = string.Empty;

        /// <summary>
        /// Configure deep link folder path to subscribed directory path.
        /// </summary>
        public string DeepLinkFolderPath { get; set; } = string.Empty;

        /// <summary>
        /// Configure root of tree to list subscribed objects.
        ///
        /// SubTreeRootId overriodes DeepLinkFolderPath.
        /// </summary>
        public string SubTreeRootId { get; set; } = string.Empty;

        /// <summary>
        /// Newtonsoft calls this by naming convention, so an unset SubTreeRootId is left out of the
        /// serialized settings; null and empty both count as unset.
        /// </summary>
        public bool ShouldSerializeSubTreeRootId()
        {
            return !string.IsNullOrEmpty(this.SubTreeRootId);
        }
    }
}

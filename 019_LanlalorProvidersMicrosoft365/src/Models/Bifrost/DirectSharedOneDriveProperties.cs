using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.Bifrost
{
    /// <summary>
    /// Contains configuration properties related to dealing with direct MS OneDrive owned by a third party individual.
    /// Used for deserializing settings hosted in Bifrost.
    ///
    /// This is for accessing an individual's (the subscriber) OneDrive folder (the target).
    /// </summary>
    public class DirectSharedOneDriveProperties
    {
        /// <summary>
        /// Individual's (the subscriber) OneDrive folder (the target) email.
        /// </summary>
        public string Email { get; set; } = string.Empty;

        /// <summary>
        /// Graph base path for the target user's drive; empty until set.
        /// </summary>
        public string MSGraphUserDriveBasePath { get; set; } = string.Empty;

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
        /// serialized settings.
        /// </summary>
        public bool ShouldSerializeSubTreeRootId()
        {
            // Null and empty both count as unset, so neither is written out.
            return !string.IsNullOrEmpty(this.SubTreeRootId);
        }
    }
}

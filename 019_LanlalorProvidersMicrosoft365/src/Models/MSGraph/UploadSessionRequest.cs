using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// Represents a request to create an upload session for a DriveItem on MS Graph.
    /// </summary>
    public class UploadSessionRequest
    {
        /// <summary>
        /// True by default, so the upload is not committed until it is completed explicitly.
        /// </summary>
        public bool DeferCommit { get; set; } = true;
    }
}

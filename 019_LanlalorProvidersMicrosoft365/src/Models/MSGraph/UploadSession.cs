using System;
using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// Represents an upload session to MS Graph.
    /// </summary>
    public class UploadSession
    {
        /// <summary>
        /// Session URL that the file chunks are uploaded to.
        /// </summary>
        public String UploadUrl { get; set; }

        /// <summary>
        /// After this moment the session can no longer accept chunks.
        /// </summary>
        public DateTime ExpirationDateTime { get; set; }
    }
}

/*
 * Builds the request body for updating a drive item's file system timestamps; each constructor
 * fills the FileSystemInfo facet with only the dates it is given.
 */
using System;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// Request body for updating a drive item's FileSystemInfo facet.
    /// </summary>
    public class FileSystemInfoRequest
    {
        public FileSystemInfoFacet FileSystemInfo { get; set; }

        /// <summary>
        /// Leaves FileSystemInfo null.
        /// </summary>
        public FileSystemInfoRequest()
        {
        }

        public FileSystemInfoRequest(DateTimeOffset createdDateTime, DateTimeOffset lastModifiedDateTime)
        {
            FileSystemInfo = new FileSystemInfoFacet { CreatedDateTime = createdDateTime, LastModifiedDateTime = lastModifiedDateTime };
        }

        /// <summary>
        /// Sets only LastModifiedDateTime on the facet, for updates where no creation time is
        /// supplied.
        /// </summary>
        public FileSystemInfoRequest(DateTimeOffset lastModifiedDateTime)
        {
            FileSystemInfo = new FileSystemInfoFacet { LastModifiedDateTime = lastModifiedDateTime };
        }
    }
}

/*
 * Optional creation and modification timestamps, each null when absent.
 */
using System;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class FileSystemInfoFacet
    {
        public DateTimeOffset? CreatedDateTime { get; set; }

        public DateTimeOffset? LastModifiedDateTime { get; set; }
    }
}

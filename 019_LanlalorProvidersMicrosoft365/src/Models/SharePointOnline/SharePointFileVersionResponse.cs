/*
 * The lowercase value property holds the list of file versions.
 */
using System.Collections.Generic;

namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointFileVersionResponse
    {
        public List<SharePointFileVersion> value { get; set; }
    }
}

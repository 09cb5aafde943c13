/*
 * Pairs a parent's path, stored as a Uri, with its Graph ID.
 */
using System;

namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    public class SharePointGetChildrenParent
    {
        public SharePointGetChildrenParent(string parentPathUri, string parentGraphId)
        {
            // Parsing happens here, so a null, relative or malformed path string throws at
            // construction.
            ParentPathUri = new Uri(parentPathUri);
            ParentGraphId = parentGraphId;
        }

        public Uri? ParentPathUri { get; set; }
        public string? ParentGraphId { get; set; }
    }
}

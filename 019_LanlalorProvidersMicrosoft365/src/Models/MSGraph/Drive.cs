/*
 * Describes a drive as Graph returns it: identity, name, timestamps, quota, root item, SharePoint
 * IDs and web URL, with no behaviour.
 */
using System;
using Lanlalor.Providers.Microsoft365.Enums;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class Drive
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public DateTime CreatedDateTime { get; set; }

        public DateTime LastModifiedDateTime { get; set; }

        public DriveQuota Quota { get; set; }

        public DriveItem Root { get; set; }

        public SharePointIds SharePointIds { get; set; }

        public string WebUrl { get; set; }
    }

}

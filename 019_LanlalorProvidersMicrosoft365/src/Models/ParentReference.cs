/*
 * Locates an item's parent: its Id, site, drive, path and drive type, each optional.
 * DriveItem.ToNode reads Path and Id.
 */
using Lanlalor.Providers.Microsoft365.Enums;

namespace Lanlalor.Providers.Microsoft365.Models
{
    public class ParentReference
    {
        public string? Id { get; set; }

        public string? SiteId { get; set; }

        public string? DriveId { get; set; }

        public string? Path { get; set; }

        public MSDriveType? DriveType { get; set; }
    }
}

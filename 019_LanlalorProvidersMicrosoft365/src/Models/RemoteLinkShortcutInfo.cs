/*
 * Groups a document library URL, root ID, endpoint type and a Graph user-drive base path for one
 * shortcut target.
 */
using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Microsoft365.Models
{
    public class RemoteLinkShortcutInfo
    {
        public string DocumentLibraryUrl { get; set; }
        public string RootId { get; set; }
        public EndpointTypes EndpointType { get; set; }
        public string MSGraphUserDriveBasePath { get; set; }
    }
}

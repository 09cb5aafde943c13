using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// Folder facet from MS Graph DriveItem response.
    /// </summary>
    public class Folder
    {
        /// <summary>
        /// Number of direct children reported by Graph for a folder item.
        /// </summary>
        public int ChildCount { get; set; }
    }
}

/*
 * Wraps the Value list of drives returned by a drive listing.
 */
using System.Collections.Generic;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    public class DriveList
    {
        public List<Drive> Value { get; set; }
    }
}

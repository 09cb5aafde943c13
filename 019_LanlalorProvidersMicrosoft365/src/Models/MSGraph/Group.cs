/*
 * Holds a group's Graph fields; GroupTypes and ResourceProvisioningOptions are arrays that stay
 * null unless set, and both boolean flags start false.
 */
using System;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// Represents an Active Directory Group
    /// </summary>
    public class Group
    {
        public String Id { get; set; }

        public String[] GroupTypes { get; set; }

        public String DisplayName { get; set; }

        public String Visibility { get; set; }

        public String[] ResourceProvisioningOptions { get; set; }

        public bool HasMembership { get; set; }

        public bool IsProcessed { get; set; }
    }
}

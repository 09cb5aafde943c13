/*
 * SharePoint site from Graph, holding its identifier, web address and the drives it contains.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// Represents a SharePoint Site in MSGraphAPI : https://docs.microsoft.com/en-us/graph/api/resources/site?view=graph-rest-1.0
    /// </summary>
    public class SharePointSite
    {
        public String Id { get; set; }

        public String WebUrl { get; set; }

        public List<Drive> Drives { get; set; }

        /// <summary>
        /// Starts Drives as an empty list, so drives can be appended without a null check.
        /// </summary>
        public SharePointSite()
        {
            this.Drives = new List<Drive>();
        }

        /// <summary>
        /// Stores the given list as it is, so passing null leaves Drives null and the caller's list
        /// is shared.
        /// </summary>
        public SharePointSite(string id, string webUrl, List<Drive> drives)
        {
            this.Id = id;
            this.WebUrl = webUrl;
            this.Drives = drives;
        }
    }
}

/*
 * SharePoint list from Graph, reduced to its identifier and the ParentReference that locates it,
 * both null unless set.
 */
using System;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// SharePoint List - https://learn.microsoft.com/en-us/graph/api/resources/list?view=graph-rest-1.0
    /// </summary>
    public class SharePointList
    {
        public String Id { get; set; }

        public ParentReference ParentReference{ get; set; }
    }
}

/*
 * SharePoint list item from Graph, linking the item's fields and location to the DriveItem behind
 * it; each nested object stays null unless set.
 */
using System;

using Newtonsoft.Json;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// SharePoint ListItem - https://docs.microsoft.com/en-us/graph/api/resources/listitem?view=graph-rest-1.0
    /// </summary>
    public class ListItem
    {
        public String Id { get; set; }

        public string WebUrl { get; set; }

        public ParentReference ParentReference { get; set; }

        public ListItemFields Fields { get; set; }

        public DriveItem DriveItem { get; set; }
    }
}

/*
 * Models a Graph drive item and converts it to the provider-neutral Node type. The parameterless
 * ToNode derives a drive root prefix from the parent path and passes it to the two-argument
 * overload. That overload builds the path, timestamps, parent link and deleted flag, then picks
 * the node type from whichever facet is present and fills the file-only fields.
 */
using Lanlalor.Providers.Common.Extensions;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Enums;
using System;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// Represents a DriveItem (File, Folder or Shortcut)
    /// </summary>
    public class DriveItem
    {
        public string Id { get; set; }

        public string CTag { get; set; }

        public string Name { get; set; }

        public long Size { get; set; }

        public File File { get; set; }

        public Folder Folder { get; set; }

        public object Package { get; set; }

        public object Deleted { get; set; }

        public string WebUrl { get; set; }

        public DateTimeOffset CreatedDateTime { get; set; }

        public DateTimeOffset LastModifiedDateTime { get; set; }

        public ParentReference ParentReference { get; set; }

        public ListItem ListItem { get; set; }

        public DriveItem RemoteItem { get; set; }

        public SharePointIds SharePointIds { get; set; }

        /// <summary>
        /// Convert a MSGraph DriveItem to a Node structure
        /// </summary>
        /// <returns>Node structure representing the item</returns>
        public Node ToNode()
        {
            var parentReferencePath = ParentReference?.Path ?? "";
            // The prefix runs up to and including the first colon, e.g. "/drive/root:/Docs" has
            // the colon at index 11, so Substring(0, 12) gives "/drive/root:"; with no colon the
            // whole parent path is the prefix, and a null parent gives "".
            var pathSeparatorIndex = parentReferencePath.IndexOf(":");
            var driveRootPath = pathSeparatorIndex == -1 ? parentReferencePath : parentReferencePath.Substring(0, pathSeparatorIndex + 1);
            return ToNode(driveRootPath, '/');
        }

        public Node ToNode(string driveRootPath, char pathSeparator = '/')
        {
            var isFile = File != null;
            var isFolder = Folder != null;

            // An item with no parent path, such as a drive root, gets "/"; otherwise the parent
            // path is passed to ReplaceFromStart with driveRootPath and an empty replacement, then
            // the separator and Name are appended.
            var path = string.IsNullOrEmpty(ParentReference?.Path) ? "/" : $"{ParentReference.Path.ReplaceFromStart(driveRootPath, string.Empty)}{pathSeparator}{Name}";

            // Fields common to every kind; Deleted is true whenever any deleted facet object was
            // deserialised, whatever it contains.
            var graphFormat = new Node
            {
                Id = Id,
                Path = path,
                CreatedTime = DateTimeHelpers.DateTimeToISO(CreatedDateTime),
                ModifiedTime = DateTimeHelpers.DateTimeToISO(LastModifiedDateTime),
                ParentId = ParentReference?.Id,
                Deleted = Deleted != null
            };

            // The File facet wins if both File and Folder are present; an item with neither, such
            // as a package, becomes Unknown.
            if (isFile)
            {
                // VersionId goes into provider properties only when the list item fields carry a
                // non-empty one; otherwise ProviderProperties stays null. Size and CTag are set
                // for files only.
                var providerProperties = string.IsNullOrEmpty(ListItem?.Fields?.VersionId) ? null : new ProviderProperties { { "VersionId", ListItem.Fields.VersionId } };
                graphFormat.NodeType = NodeType.File;
                graphFormat.Size = Size;
                graphFormat.ContentTag = CTag;
                graphFormat.ProviderProperties = providerProperties;
            }
            else if (isFolder)
            {
                graphFormat.NodeType = NodeType.Directory;
            }
            else
            {
                graphFormat.NodeType = NodeType.Unknown;
            }
            
            return graphFormat;
        }
    }
}

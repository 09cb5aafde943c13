/*
 * Models one row of a SharePoint list-data stream and converts it into a Node. JSON names such as
 * "Modified." and "Created." are mapped onto plain properties. Unlike the Graph drive item, the
 * caller supplies the parent ID and an ID converter. The node type is chosen from the FSObjType
 * string rather than from facets.
 */
using System;
using Lanlalor.Providers.Common.Extensions;
using Lanlalor.Providers.Common.Helpers;
using Lanlalor.Providers.Types;
using Newtonsoft.Json;
using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Microsoft365.Models.SharePointOnline
{
    /// <summary>
    /// Model representing a row from renderListDataAsStream
    /// We can't use EnumJsonConverter here unfortunately but nb. 
    /// FSObjType == '1' is a folder with sub-folders folder
    /// FSObjType == '0' is a plain folder or a file
    /// </summary>
    public class SharePointItemStreamRow
    {
        public int ID { get; set; }

        [JsonProperty("Modified.")]
        public string? Modified { get; set; }

        public string? FileLeafRef { get; set; }

        public string? HTML_x0020_File_x0020_Type { get; set; }

        [JsonProperty("Created.")]
        public string? Created { get; set; }

        public string? FileDirRef { get; set; }

        public string? File_x0020_Size { get; set; }

        public string? FSObjType { get; set; }

        public string? UniqueId { get; set; }

        public string? ParentUniqueId { get; set; }

        public string? ContentVersion { get; set; }

        public string? _UIVersionString { get; set; }

        public object? Deleted { get; set; }

        public Node ToNode(string driveRootPath, char pathSeparator, string? parentId, DriveRemoteIdConversion remoteIdConversion)
        {
            // Only "0" yields a File node and only "1" a Directory; any other value, including
            // null, gives Unknown.
            var isFile = FSObjType == "0";
            var isFolderWithSubFolders = FSObjType == "1";

            // An empty FileDirRef gives "/"; otherwise the directory is passed to ReplaceFromStart
            // with driveRootPath and an empty replacement, then the separator and FileLeafRef are
            // appended.
            var path = string.IsNullOrEmpty(FileDirRef) ? "/" : $"{FileDirRef.ReplaceFromStart(driveRootPath, string.Empty)}{pathSeparator}{FileLeafRef}";

            // UniqueId, Created and Modified must be present: the null-forgiving operators skip
            // checks, so a missing or unparsable date makes DateTimeOffset.Parse throw.
            var graphFormat = new Node
            {
                Id = remoteIdConversion.EncodeDriveItemId(UniqueId!),
                Path = path,
                CreatedTime = DateTimeHelpers.DateTimeToISO(DateTimeOffset.Parse(Created!)),
                ModifiedTime = DateTimeHelpers.DateTimeToISO(DateTimeOffset.Parse(Modified!)),
                ParentId = parentId,
                Deleted = Deleted != null
            };

            if (isFile)
            {
                // _UIVersionString, not ContentVersion, becomes VersionId; an empty one leaves
                // ProviderProperties null.
                var providerProperties = string.IsNullOrEmpty(_UIVersionString) ? null : new ProviderProperties { { "VersionId", _UIVersionString } };
                graphFormat.NodeType = NodeType.File;
                // A missing size counts as 0, while a non-numeric size string makes long.Parse
                // throw.
                graphFormat.Size = File_x0020_Size == null ? 0 : long.Parse(File_x0020_Size);
                // The tag is a quoted "c:" followed by UniqueId, a comma and ContentVersion, e.g.
                // UniqueId abc and version 3 give "c:abc,3" inside literal double quotes.
                graphFormat.ContentTag = $"\"c:{UniqueId},{ContentVersion}\"";
                graphFormat.ProviderProperties = providerProperties;
            }
            else if (isFolderWithSubFolders)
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

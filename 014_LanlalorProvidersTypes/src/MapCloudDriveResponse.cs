using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Types;

/// <summary>
/// Result of mapping a cloud drive; fields the mapping does not fill stay null.
/// </summary>
public class MapCloudDriveResponse
{
    public CloudDriveContext CloudDriveContext { get; set; }
    public string MappingProperties { get; set; }
    /// <summary>
    /// Used to classify Drives based on Enterprise, Bussiness, Cache and OneDrive(WebDrive) drive type.
    /// </summary>
    public EndpointTypes DriveType { get; set; }
    public DriveConfig DriveConfig { get; set; }
    public string DriveResourceId { get; set; }
    public string SyncRootId { get; set; }
    public string DeepLinkId { get; set; }
}

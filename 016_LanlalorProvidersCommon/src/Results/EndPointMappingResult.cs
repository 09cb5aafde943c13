/*
 * Plain set of properties that bundles a drive's context, capabilities and config with its sync
 * root, deep link and resource identifiers.
 */
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Common.Results;

public class EndPointMappingResult 
{
    public CloudDriveContext CloudDriveContext { get; set; }

    public CloudDriveCapabilities Capabilities { get; set; }

    public string SyncRootId { get; set; }

    public string DeepLinkId { get; set; }

    public DriveConfig DriveConfig { get; set; }

    public string DriveResourceId { get; set; }
}

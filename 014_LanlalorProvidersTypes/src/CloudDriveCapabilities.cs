/*
 * Holds a drive's check-out mode and whether co-authoring is allowed.
 */
namespace Lanlalor.Providers.Types;

using Enums;

public class CloudDriveCapabilities
{
    public CloudDriveCheckOutCapability CheckOutCapability { get; set; }
    public bool CoAuthAllowed { get; set; }
}

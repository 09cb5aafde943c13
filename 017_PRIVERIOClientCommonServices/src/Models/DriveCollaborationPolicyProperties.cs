/*
 * Collaboration settings; a new instance starts with co-authoring Disabled, checkout Undefined and
 * app types at the enum's zero value.
 */
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models;

public class DriveCollaborationPolicyProperties
{
    public CoAuthStatus CoAuthStatus { get; set; } = CoAuthStatus.Disabled;
    public CheckoutType CheckoutType { get; set; } = CheckoutType.Undefined;
    public CoAuthAppType CoAuthSupportedAppTypes { get; set; }
}

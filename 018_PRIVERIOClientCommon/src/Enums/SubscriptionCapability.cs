namespace PRIVERIO.Client.Common.Enums;

/// <summary>
/// Define the capabilities of the AD user to subscribe to the service
/// </summary>
public enum SubscriptionCapability
{
  /// <summary>
  /// Undefined is 0 and is therefore the default.
  /// </summary>
  Undefined,
  Unsupported,
  Active,
  Passive
}

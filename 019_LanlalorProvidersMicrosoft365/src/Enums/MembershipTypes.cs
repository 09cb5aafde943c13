namespace Lanlalor.Providers.Microsoft365.Enums;

/// <summary>
/// SharePoint Membership types.
/// </summary>
public enum MembershipTypes
{
  /// <summary>
  /// The value 2 lies between Private and Shared.
  /// </summary>
  Standard = 0,
  Private = 1,
  unknownFutureValue = 2,
  Shared = 3
}

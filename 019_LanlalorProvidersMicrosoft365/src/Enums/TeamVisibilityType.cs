namespace Lanlalor.Providers.Microsoft365.Enums;

/// <summary>
/// Teams Visibility types.
/// </summary>
public enum TeamVisibilityType
{
  /// <summary>
  /// Administrator approval is required for membership.
  /// Members can see who the other members of the team are. The team appears in Microsoft Teams client, but doesn't show up in search results.
  /// Employees notice very little about sensitive projects. Employees can't join these teams or see the list of members of these teams.
  /// </summary>
  Private = 0,

  /// <summary>
  /// Membership is automatically approved.
  /// Members can see who the other members of the team are.
  /// The team appears in the Microsoft Teams client and shows up in search results.
  /// Employees feel confident about starting new projects. People who join the team can see all its contents.
  /// </summary>
  Public = 1,

  /// <summary>
  /// Membership is automatically approved.
  /// Members can't see who the other members of the team are.
  /// The team appears in the Microsoft Teams client, but doesn't show up in search results.
  /// People who join the team can search and read all its contents.
  /// </summary>
  HiddenMembership = 2
}

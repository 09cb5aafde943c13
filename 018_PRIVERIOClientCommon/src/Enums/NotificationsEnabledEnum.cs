namespace PRIVERIO.Client.Common.Enums
{
  /// <summary>
  /// Enabled or disabled notification status.
  /// </summary>
  public enum NotificationsEnabledEnum
  {
    /// <summary>
    /// Notifications are on.
    /// </summary>
    Enabled,
    /// <summary>
    /// Notifications are off.
    /// </summary>
    Disabled
  }
}

namespace PRIVERIO.Client.OperationalStatus.Enums;

/// <summary>
/// Fired from each poll result, not only on changes.
/// </summary>
public enum HasNotificationStateTrigger
{
    Enable,
    Disable
}

namespace PRIVERIO.Client.OperationalStatus.Enums;

/// <summary>
/// Triggers map one-to-one to the polled operation levels.
/// </summary>
public enum OperationalLevelStateTrigger
{
    TriggerNormal,
    TriggerSuspend,
}

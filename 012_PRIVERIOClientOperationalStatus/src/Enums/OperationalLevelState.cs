namespace PRIVERIO.Client.OperationalStatus.Enums;

/// <summary>
/// Unknown is only the start state; nothing leads back to it.
/// </summary>
public enum OperationalLevelState
{
    Unknown,
    Normal,
    Suspended,
}

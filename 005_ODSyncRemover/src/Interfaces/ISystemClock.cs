namespace ODSyncRemover.Interfaces;

internal interface ISystemClock
{
    DateTime UtcNow { get; }
}

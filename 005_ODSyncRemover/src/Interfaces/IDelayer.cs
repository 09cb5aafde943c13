namespace ODSyncRemover.Interfaces;

internal interface IDelayer
{
    void Sleep(TimeSpan delay);
    Task DelayAsync(TimeSpan delay);
}

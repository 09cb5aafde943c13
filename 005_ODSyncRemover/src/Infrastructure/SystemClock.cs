using ODSyncRemover.Interfaces;

namespace ODSyncRemover.Infrastructure;

internal sealed class SystemClock : ISystemClock
{
    public DateTime UtcNow => DateTime.UtcNow;
}

using BriteNex.Client.Enums;

namespace BriteNex.Client;

/// <summary>
/// Shared offline state of the client. The offline cache handler moves it to Offline when the
/// gateway can't be reached and back when a response arrives; the token service reads it so no
/// token is requested while offline.
/// </summary>
public class OfflineStateMachine
{
    private readonly object _lock = new();
    private OfflineState _onlineState = OfflineState.Pending;

    public OfflineState State { get; private set; } = OfflineState.Pending;

    internal void GoOffline()
    {
        lock (_lock)
        {
            if (State != OfflineState.Offline)
            {
                _onlineState = State;
                State = OfflineState.Offline;
            }
        }
    }

    internal void GoOnline()
    {
        lock (_lock)
        {
            if (State == OfflineState.Offline)
            {
                State = _onlineState;
            }
        }
    }
}

/*
 * Holds a value of type T and notifies only when the value actually changes, as judged by
 * EqualityComparer<T>.Default. The State setter and SetIfNeeded raise the synchronous StateChanged
 * event. SetState instead awaits the single delegate set through SetStateChangedDelegate.
 */
using System.Threading.Tasks;

namespace PRIVERIO.Client.DomainModel.Helpers;

using System;
using System.Collections.Generic;

/// <exclude />
public class LegacyStateTracker<T>
{
    public delegate Task StateChangedDelegate<T1>(object sender, T1 args);

    private T _state;

    public T State
    {
        get { return _state; }
        set { SetIfNeeded(value); }
    }

    public event EventHandler<T> StateChanged;
    public StateChangedDelegate<T> eventHandler;

    public LegacyStateTracker(T state)
    {
        _state = state;
    }

    /// <summary>
    /// The parameterless constructor leaves the state at default(T).
    /// </summary>
    public LegacyStateTracker()
    {
    }

    public void SetStateChangedDelegate(StateChangedDelegate<T> del)
    {
        eventHandler = del;
    }

    /// <summary>
    /// SetState never raises StateChanged, and setting State never calls the delegate, so each
    /// listener hears only changes made through its own path.
    /// </summary>
    public async Task SetState(T value)
    {
        if (!EqualityComparer<T>.Default.Equals(_state, value))
        {
            _state = value;

            if (eventHandler == null)
            {
                return;
            }
            else
            {
                await eventHandler(this, _state);
            }
        }
    }

    public void SetIfNeeded(T value)
    {
        // No need to lock, worst case scenario is two events will be raised.
        if (!EqualityComparer<T>.Default.Equals(_state, value))
        {
            _state = value;
            StateChanged?.Invoke(this, _state);
        }
    }
}

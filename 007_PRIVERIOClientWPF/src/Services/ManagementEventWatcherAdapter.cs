/*
 * Wraps a ManagementEventWatcher built from a query string behind IManagementEventWatcher,
 * forwarding Start, Stop, Dispose and event subscriptions straight to it.
 */
using System;
using System.Management;

namespace PRIVERIO.Client.WPF.Services;

/// <summary>
/// Thin adapter over ManagementEventWatcher to allow mocking in tests.
/// </summary>
internal sealed class ManagementEventWatcherAdapter : IManagementEventWatcher, IDisposable
{
    private readonly ManagementEventWatcher _inner;

    public ManagementEventWatcherAdapter(string query)
    {
        _inner = new ManagementEventWatcher(query);
    }

    public event EventArrivedEventHandler EventArrived
    {
        // Handlers attach to the inner watcher, so it, not this adapter, is the sender.
        add => _inner.EventArrived += value;
        remove => _inner.EventArrived -= value;
    }

    public void Start() => _inner.Start();

    public void Stop() => _inner.Stop();

    public void Dispose() => _inner.Dispose();
}

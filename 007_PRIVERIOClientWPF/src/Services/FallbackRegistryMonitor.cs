/*
 * Polls a registry value on a background task and raises RegChanged whenever a read differs from
 * the previous one. Start takes a baseline read on the caller's thread, then loops: wait the poll
 * interval, read again, compare with Equals, and store the new value and raise the event on a
 * difference. Reads come from the injected function or from ReadValue. Stop cancels the loop,
 * waits for it to end and clears its state, so Start may be called again; Dispose only calls Stop.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PRIVERIO.Client.Common.Interfaces;
using Microsoft.Win32;

namespace PRIVERIO.Client.WPF.Services;

/// <summary>
/// Monitors a registry value using periodic polling as a fallback when
/// change notifications are unavailable.
/// </summary>
public sealed class FallbackRegistryMonitor : IRegistryMonitor, IDisposable
{
    private readonly string _keyPath;
    private readonly string _valueName;
    private readonly RegistryKey _baseKey;
    private readonly TimeSpan _pollInterval;
    private Task _monitorTask;
    private CancellationTokenSource _cts;
    private readonly Func<object> _readValueFunc;
    private object _lastValue;
    public FallbackRegistryMonitor(
        RegistryHive hive,
        string keyPath,
        string valueName,
        TimeSpan? fallbackPollInterval = null,
        Func<object> readValueFuncOverride = null)
    {
        _keyPath = keyPath;
        _valueName = valueName;

        // The base key is opened once and kept; each read opens the subkey again beneath it.
        _baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default);

        // A null interval becomes five seconds.
        _pollInterval = fallbackPollInterval ?? TimeSpan.FromSeconds(5);

        // Injected read function for deterministic testability
        _readValueFunc = readValueFuncOverride ?? ReadValue;
    }

    /// <inheritdoc />
    public event EventHandler RegChanged;

    /// <inheritdoc />
    public void Start()
    {
        // Calling Start twice without Stop throws, because Stop resets _monitorTask to null.
        if (_monitorTask is not null)
        {
            throw new InvalidOperationException("Polling registry monitor already started.");
        }

        _cts = new CancellationTokenSource();
        // Only later differences from this baseline raise the event, and an exception from this
        // read reaches Start's caller, unlike reads inside the loop.
        _lastValue = _readValueFunc();

        _monitorTask = Task.Run(async () =>
        {
            while (!_cts.Token.IsCancellationRequested)
            {
                try
                {
                    await Task.Delay(_pollInterval, _cts.Token);

                    var currentValue = _readValueFunc();

                    // Equals(object, object) accepts nulls, so a missing key or value (read as
                    // null) appearing or vanishing counts as a change, e.g. null then "Debug"
                    // raises once.
                    if (!Equals(_lastValue, currentValue))
                    {
                        _lastValue = currentValue;
                        // Handlers run on the thread-pool thread of the polling task.
                        RegChanged?.Invoke(this, EventArgs.Empty);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Expected during shutdown
                    break;
                }
                catch (Exception)
                {
                    // A failed read or handler is skipped; polling continues with the next interval.
                }
            }
        }, _cts.Token);
    }

    /// <inheritdoc />
    public void Stop()
    {
        if (_cts is null)
        {
            return;
        }

        _cts.Cancel();
        try
        {
            // Cancelling during the delay makes the loop break, so the task completes and Wait
            // returns.
            _monitorTask?.Wait();
        }
        catch (AggregateException ex) when (ex.InnerException is OperationCanceledException)
        {
            // Ignore expected cancellation
        }

        _cts.Dispose();
        _cts = null;
        _monitorTask = null;
    }

    private object ReadValue()
    {
        using RegistryKey key = _baseKey.OpenSubKey(_keyPath);
        // A missing subkey gives null instead of throwing.
        return key?.GetValue(_valueName);
    }

    /// <inheritdoc />
    public void Dispose()
    {
        Stop();
    }
}

/*
 * Watches one registry value and raises RegChanged when it changes, preferring a WMI event watcher
 * and falling back to polling at a fixed interval. The constructor builds both inner monitors and
 * wires them to one forwarding handler, but Start activates just one. It tries the default
 * monitor, logs any failure, and starts the fallback only if the default did not start. Stop halts
 * the active monitor and clears it so Start can run again, and Dispose releases both monitors.
 */
using System.Management;
using System.Runtime.InteropServices;
using PRIVERIO.Client.Common.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using Microsoft.Win32;

namespace PRIVERIO.Client.WPF.Services;

public class RegistryMonitor : IRegistryMonitor, IDisposable
{
    readonly ILog _log;
    readonly RegistryHive _hive;
    readonly string _keyPath;
    readonly string _valueName;
    readonly DefaultRegistryMonitor _defaultMonitor;
    readonly FallbackRegistryMonitor _fallbackMonitor;
    readonly TimeSpan _fallbackPollInterval;

    IRegistryMonitor? _activeMonitor;

    public event EventHandler? RegChanged;

    /// <summary>
    /// The optional delegates pass through to the inner monitors so callers can replace watcher
    /// creation and the value read.
    /// </summary>
    public RegistryMonitor(ILog log, RegistryHive hive, string keyPath, string valueName, TimeSpan fallbackPollInterval, Func<object?>? readValueFuncOverride = null, Func<string, IManagementEventWatcher>? watcherFactory = null)
    {
        _log = log;
        _hive = hive;
        _keyPath = keyPath;
        _valueName = valueName;
        _fallbackPollInterval = fallbackPollInterval;
        _defaultMonitor = new DefaultRegistryMonitor(hive, keyPath, valueName, watcherFactory);
        _fallbackMonitor = new FallbackRegistryMonitor(hive, keyPath, valueName, fallbackPollInterval, readValueFuncOverride);

        _defaultMonitor.RegChanged += OnMonitorRegChanged;
        _fallbackMonitor.RegChanged += OnMonitorRegChanged;
    }

    /// <summary>
    /// The inner monitor, not this wrapper, is passed on as sender.
    /// </summary>
    private void OnMonitorRegChanged(object? sender, EventArgs e)
    {
        RegChanged?.Invoke(sender, e);
    }

    public void Start()
    {
        // A second Start without Stop throws.
        if (_activeMonitor is not null)
        {
            throw new Exception("Registry monitor already started");
        }

        // Failures from the default monitor are only logged and leave _activeMonitor null, which
        // selects the fallback below; exceptions from the fallback's Start are not caught.
        try
        {
            _log.WriteDebug("Starting default (WMI) registry monitor on {0}\\{1}\\@{2}", null, nameof(Start), HiveToString(_hive), _keyPath, _valueName);
            _defaultMonitor.Start();
            _activeMonitor = _defaultMonitor;
        }
        catch (ManagementException ex)
        {
            _log.WriteWarning("WMI error {0} caught while starting default registry monitor on {1}\\{2}\\@{3}", null, nameof(Start), ex.ErrorCode, HiveToString(_hive), _keyPath, _valueName);
        }
        catch (COMException ex)
        {
            _log.WriteWarning("COM error 0x{0:X8} caught while starting default (WMI) registry monitor on {1}\\{2}\\@{3}", null, nameof(Start), ex.HResult, HiveToString(_hive), _keyPath, _valueName);
        }
        catch (Exception ex)
        {
            _log.WriteWarning("Exception {0} caught while starting default (WMI) registry monitor on {1}\\{2}\\@{3}", null, nameof(Start), ex.Message, HiveToString(_hive), _keyPath, _valueName);
        }

        if (_activeMonitor is null)
        {
            _log.WriteDebug("Starting fallback (polling) registry monitor on {0}\\{1}\\@{2} with a polling period of {3}", null, nameof(Start), HiveToString(_hive), _keyPath, _valueName, _fallbackPollInterval.ToString());
            _fallbackMonitor.Start();
            _activeMonitor = _fallbackMonitor;
        }
    }

    /// <summary>
    /// Clearing the active monitor lets a later Start retry the default monitor first.
    /// </summary>
    public void Stop()
    {
        _activeMonitor?.Stop();
        _activeMonitor = null;
    }

    /// <summary>
    /// Disposes both inner monitors regardless of which one was active.
    /// </summary>
    public void Dispose()
    {
        _defaultMonitor.Dispose();
        _fallbackMonitor.Dispose();
    }

    /// <summary>
    /// Used only for log text: opening the base key yields its name, and any failure gives a
    /// placeholder so logging still proceeds.
    /// </summary>
    string HiveToString(RegistryHive hive)
    {
        try
        {
            using var key = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
            return key.ToString();
        }
        catch
        {
            return "[Unrecognised registry hive]";
        }
    }
}

using System;
using System.Management;
using System.Security.Principal;
using PRIVERIO.Client.Common.Interfaces;
using Microsoft.Win32;

namespace PRIVERIO.Client.WPF.Services;

/// <summary>
/// Default implementation of registry monitoring using WMI events.
/// </summary>
/// <remarks>
/// Uses <c>ManagementEventWatcher</c> to subscribe to registry value change events
/// (<c>RegistryValueChangeEvent</c>) and notify subscribers when a monitored value changes.
/// <para>
/// <b>Important WMI limitation:</b> WMI event queue support is limited.
/// In practice, events are only reliably delivered for <c>RegistryValueChangeEvent</c>,
/// while other registry events (instance creation/modification/deletion/tree change)
/// are generally not usable with this implementation.
/// </para>
/// <para>
/// The monitor watches a specific hive + key path + value name supplied at construction.
/// When the value changes, the <see cref="RegChanged"/> event is raised.
/// </para>
/// </remarks>
public class DefaultRegistryMonitor : IRegistryMonitor, IDisposable
{
    private readonly RegistryHive _hive;
    private readonly string _keyPath;
    private readonly string _valueName;
    /// <summary>
    /// Null until Start runs; Stop and Dispose use null-conditional calls so they work before
    /// Start.
    /// </summary>
    private IManagementEventWatcher _watcher;
    private readonly Func<string, IManagementEventWatcher> _watcherFactory;

    public event EventHandler RegChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="DefaultRegistryMonitor"/> class.
    /// </summary>
    /// <param name="hive">Registry hive to monitor.</param>
    /// <param name="keyPath">Registry key path within the hive.</param>
    /// <param name="valueName">Registry value name to monitor.</param>
    /// <param name="wmiWatcherFactory">Factory method to create the WMI event watcher.</param>
    /// <remarks>
    /// This monitor uses WMI <c>RegistryValueChangeEvent</c> subscriptions. Due to WMI event queue limitations,
    /// only value-change events are reliably supported across consumers.
    /// </remarks>
    public DefaultRegistryMonitor(RegistryHive hive, string keyPath, string valueName,
        Func<string, IManagementEventWatcher> wmiWatcherFactory = null)
    {
        _hive = hive;
        _keyPath = keyPath;
        _valueName = valueName;
        _watcherFactory = wmiWatcherFactory;
    }

    /// <summary>
    /// Starts monitoring the specified registry value (hive + key path + value name) for changes.
    /// </summary>
    /// <remarks>
    /// This implementation uses WMI <c>RegistryValueChangeEvent</c> subscriptions.
    /// Due to WMI event queue limitations, only value-change events are reliably supported.
    /// When the monitored registry value changes, the <see cref="RegChanged"/> event is raised.
    /// </remarks>
    public void Start()
    {
        // Build the WMI query
        string hiveWmi;
        switch (_hive)
        {
            case RegistryHive.CurrentUser:
                // CurrentUser maps to HKEY_USERS and is paired below with the current user's SID,
                // because WMI registry events cannot address HKEY_CURRENT_USER directly.
                hiveWmi = "HKEY_USERS";
                break;
            case RegistryHive.LocalMachine:
                hiveWmi = "HKEY_LOCAL_MACHINE";
                break;
            case RegistryHive.Users:
                hiveWmi = "HKEY_USERS";
                break;
            default:
                // Only these three hives can be watched; any other hive throws when Start is
                // called, not at construction.
                throw new NotSupportedException($"Registry hive {_hive} is not supported.");
        }

        // Determine the key path based on the hive
        // For HKCU, we need to use the user's SID path since HKEY_CURRENT_USER doesn't work with WMI registry events
        string wmiKeyPath;
        if (_hive == RegistryHive.CurrentUser)
        {
            // Get the current user's SID and use it as the path
            var userSid = WindowsIdentity.GetCurrent().User.Value;
            // Backslashes are doubled and single quotes escaped for the WQL string literal. For
            // example, Software\App under SID S-1-5-21-1 becomes S-1-5-21-1\\Software\\App.
            wmiKeyPath = userSid + "\\\\" + _keyPath.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        else
        {
            wmiKeyPath = _keyPath.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        // A null value name stays null and appears as an empty literal in the query.
        var wmiValueName = _valueName?.Replace("\\", "\\\\").Replace("'", "\\'");

        // WMI expects double backslashes in the query string
        var query = $@"
                   SELECT * FROM RegistryValueChangeEvent 
                   WHERE Hive = '{hiveWmi}' 
                   AND KeyPath = '{wmiKeyPath}' 
                   AND ValueName = '{wmiValueName}'";
        // Without an injected factory a real WMI watcher is created; tests can pass a factory to
        // avoid WMI.
        Func<string, IManagementEventWatcher> factory = _watcherFactory ?? (q => new ManagementEventWatcherAdapter(q));
        _watcher = factory(query);
        // Each Start call creates a new watcher and overwrites the old one without stopping it, so
        // Start should be called once.
        _watcher.EventArrived += (s, e) => RegChanged?.Invoke(this, EventArgs.Empty);
        _watcher.Start();
    }

    public void Stop()
    {
        try
        {
            // Exceptions from stopping are swallowed so that Dispose still reaches the watcher's
            // Dispose.
            _watcher?.Stop();
        }
        catch (Exception)
        {
        }
    }

    public void Dispose()
    {
        Stop();
        _watcher?.Dispose();
    }
}

using System;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Win32;

namespace PRIVERIO.Client.WPF.Services;

/// <summary>
/// Applies and monitors an overridden log level stored in the registry.
/// Falls back to the provided default log level when no override exists or is invalid.
/// </summary>
public class LogLevelRegistryService : IDisposable
{
    private readonly ILog _log;
    private readonly LogLevel _defaultLogLevel;
    private readonly IRegistryMonitor _monitor;
    readonly IRegistryKeyHelper _registryKeyHelper;

    /// <summary>
    /// Injection constructor using a prebuilt monitor.
    /// </summary>
    /// <param name="log"></param>
    /// <param name="registryKeyHelper"></param>
    /// <param name="defaultLogLevel"></param>
    /// <param name="monitor"></param>
    public LogLevelRegistryService(
        ILog log,
        IRegistryKeyHelper registryKeyHelper,
        LogLevel defaultLogLevel,
        IRegistryMonitor monitor)
    {
        _log = new LogWithContext(log, new LogContext { Category = "UI" });
        _registryKeyHelper = registryKeyHelper;
        _defaultLogLevel = defaultLogLevel;
        _monitor = monitor;

        // The override is applied before the handler is attached, so the log level is already set
        // when construction finishes, even if Start is never called.
        ApplyInitialLogLevel();

        // Events only arrive after Start; the monitor is created but left idle here.
        _monitor.RegChanged += OnRegistryChanged;
    }

    /// <summary>
    /// Backward-compatible constructor that defaults to RegistryMonitor.
    /// </summary>
    /// <param name="log"></param>
    /// <param name="registryKeyHelper"></param>
    /// <param name="defaultLogLevel"></param>
    /// <param name="fallbackPollInterval"></param>
    public LogLevelRegistryService(
        ILog log,
        IRegistryKeyHelper registryKeyHelper,
        LogLevel defaultLogLevel,
        TimeSpan fallbackPollInterval)
        : this(
            log,
            registryKeyHelper,
            defaultLogLevel,
            new RegistryMonitor(
                new LogWithContext(log, new LogContext { Category = "UI" }),
                RegistryHive.CurrentUser,
                @"SOFTWARE\WELTERIA Cloud\Cloud Drive Mapper",
                "OverriddenLogLevel",
                fallbackPollInterval))
    {
    }

    /// <summary>
    /// Starts monitoring for registry changes.
    /// </summary>
    public void Start()
    {
        _monitor.Start();
    }

    /// <summary>
    /// Stops monitoring registry changes.
    /// </summary>
    public void Stop()
    {
        _monitor.Stop();
    }

    /// <summary>
    /// Reads and applies the initial overridden log level.
    /// </summary>
    private void ApplyInitialLogLevel()
    {
        string value = _registryKeyHelper.GetStringValue("OverriddenLogLevel", KeyLevel.User);
        ApplyLogLevel(value);
    }

    /// <summary>
    /// Handles registry change events and reapplies the log level.
    /// </summary>
    private void OnRegistryChanged(object sender, EventArgs e)
    {
        // The value is read again rather than taken from the event, which carries no data.
        string value = _registryKeyHelper.GetStringValue("OverriddenLogLevel", KeyLevel.User);
        ApplyLogLevel(value);
    }

    /// <summary>
    /// Applies the override value or falls back to the default log level.
    /// </summary>
    /// <param name="value"></param>
    private void ApplyLogLevel(string value)
    {
        // A null, empty or unparsable value all lead to the default level below, so deleting the
        // value undoes the override.
        if (!string.IsNullOrEmpty(value))
        {
            LogLevel parsed = EnumHelper.EnumFromString(value, LogLevel.Undefined);
            // Undefined is the parse fallback, so it can never be applied as an override; a stored
            // "Undefined" also resets to the default.
            if (parsed != LogLevel.Undefined)
            {
                _log.WriteInfo($"Applying overridden log level: {parsed}");
                _log.SetLogLevel(parsed);
                return;
            }
        }

        _log.WriteInfo($"Overridden log level not found or invalid. Resetting to default: {_defaultLogLevel}");
        _log.SetLogLevel(_defaultLogLevel);
    }

    /// <summary>
    /// Disposes the service and stops monitoring.
    /// </summary>
    public void Dispose()
    {
        // The monitor is stopped before disposal so its polling task has finished first.
        Stop();
        _monitor.Dispose();
    }
}

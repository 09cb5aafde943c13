/*
 * Polls one registry string value at a fixed interval and raises RegKeyChangedHandler whenever the
 * current value differs from the value read at construction. The baseline is read once and never
 * refreshed, so every comparison is made against it. Run loops until its token is cancelled during
 * a delay or, with BreakOnFirstChange, until the first difference. It then clears IsRunning and
 * raises RunStoppedHandler.
 */
using PRIVERIO.Client.CommonServices.CustomEventArgs;
using PRIVERIO.Client.CommonServices.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Win32;

namespace PRIVERIO.Client.CommonServices.Models;

public class BackgroundRegistryWatchEnvelope : IBackgroundRegistryWatchEnvelope<RegKeyChangedEventArgs>
{
    private readonly ILog _log;
    private readonly IRegistryKeyHelper _registryKeyHelper;

    public string RegKeyToWatch { get; private set; }
    public string? InitialValue { get; private set; }
    public string? NewValue { get; set; }
    public TimeSpan PollingIntervalTimespan { get; set; }
    public bool IsRunning { get; private set; }
    public bool BreakOnFirstChange { get; private set; }

    public BackgroundRegistryWatchEnvelope(string keyToWatch, TimeSpan pollingIntervalTimespan, IRegistryKeyHelper registryKeyHelper, ILog logger, bool breakOnFirstChange = false)
    {
        RegKeyToWatch = keyToWatch;
        PollingIntervalTimespan = pollingIntervalTimespan;
        _registryKeyHelper = registryKeyHelper;
        _log = logger;
        // Baseline for every later comparison in Run; because it is read here, a change made
        // between construction and Run still counts as a difference.
        InitialValue = registryKeyHelper.GetStringValue(keyToWatch, KeyLevel.LocalMachine, (RegistryHive?)null);
        BreakOnFirstChange = breakOnFirstChange;
    }

    /// <summary>
    /// Without BreakOnFirstChange, the event fires on every poll while the value differs from the
    /// baseline, not just once per change.
    /// </summary>
    public async Task Run(CancellationToken cancellationToken)
    {
        IsRunning = true;
        _log.WriteDebug($"{nameof(BackgroundRegistryWatchEnvelope)}:{nameof(Run)} watch started for key {RegKeyToWatch}");
        while (IsRunning)
        {
            // An exception from the helper leaves Run with IsRunning still true and without
            // raising RunStoppedHandler.
            NewValue = _registryKeyHelper.GetStringValue(RegKeyToWatch, KeyLevel.LocalMachine, (RegistryHive?)null);
            // Null and empty compare equal, so a value going from absent to "" raises nothing; the
            // comparison is ordinal and case-sensitive.
            if (!(NewValue ?? string.Empty).Equals(InitialValue ?? string.Empty)) // handle null value comparisons
            {
                OnRegKeyChanged();
                if (BreakOnFirstChange)
                {
                    break;
                }
            }

            try
            {
                // The int cast drops fractions of a millisecond, e.g. 2.7 ms waits 2 ms;
                // cancellation is only observed here, so the first poll always runs.
                await Task.Delay((int)PollingIntervalTimespan.TotalMilliseconds, cancellationToken);
            }
            catch (OperationCanceledException) when (cancellationToken.IsCancellationRequested)
            {
                _log.WriteDebug($"{nameof(BackgroundRegistryWatchEnvelope)}:{nameof(Run)} cancellation requested");
                break;
            }
        }

        IsRunning = false;
        OnRunStopped();
    }

    public event EventHandler? RunStoppedHandler;

    private void OnRunStopped() => RunStoppedHandler?.Invoke(this, System.EventArgs.Empty);

    public event EventHandler<RegKeyChangedEventArgs>? RegKeyChangedHandler;

    private void OnRegKeyChanged() => RegKeyChangedHandler?.Invoke(this, new RegKeyChangedEventArgs(RegKeyToWatch, NewValue));
}

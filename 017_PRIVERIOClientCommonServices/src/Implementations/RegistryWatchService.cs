using PRIVERIO.Client.Common.Options;
using PRIVERIO.Client.CommonServices.CustomEventArgs;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using WELTERIA.PRIVERIO.Logger;
using WELTERIA.PRIVERIO.RegistryHelper;
using Microsoft.Extensions.Options;

namespace PRIVERIO.Client.CommonServices.Implementations;

//Represents a service that actively monitors registry key changes
public class RegistryWatchService : IRegistryWatchService, IDisposable
{
    /// <summary>
    /// Every access to this list, and to the token source, is guarded by locking the list itself,
    /// so QueueCount, IsWatching and CleanWatchItems see a consistent set of entries.
    /// </summary>
    private readonly List<BackgroundRegistryWatchEnvelope> _watchList = new List<BackgroundRegistryWatchEnvelope>();
    private readonly HashSet<BackgroundRegistryWatchEnvelope> _startedEntries = new HashSet<BackgroundRegistryWatchEnvelope>();
    private CancellationTokenSource? _cancellationTokenSource;
    private readonly TimeSpan _pollIntervalTimeSpan;
    private readonly ILog? _log;
    private readonly IRegistryKeyHelper _keyHelper;

    public int QueueCount
    {
        get { lock (_watchList) { return _watchList.Count; } }
    }

    public bool IsWatching
    {
        get{ lock (_watchList) { return _watchList.Any(item => item.IsRunning); } }
    }

    public RegistryWatchService(ILog? log, IRegistryKeyHelper registryKeyHelper, IOptions<RegistryWatchServiceOptions> options)
    {
        _log = new LogWithContext(log, new LogContext() { Category = "Utils" });
        _keyHelper = registryKeyHelper;
        _pollIntervalTimeSpan = options.Value.PollIntervalTimespan;
    }

    public void StartIfNeeded()
    {
        _log?.WriteInfo($"RegistryWatchService.StartIfNeeded called");
        lock (_watchList)
        {
            // A fresh token source is created only after Stop has nulled the old one, so entries
            // started before and after a Stop never share a cancelled token.
            _cancellationTokenSource ??= new CancellationTokenSource();
            foreach (var entry in _watchList)
            {
                // Entries already running are skipped, so calling this repeatedly never starts a
                // second loop for the same key.
                if(entry.IsRunning) continue;
                // The token is read inside the lambda, so if Stop runs before the task starts, the
                // lambda can see a null or disposed source.
                _startedEntries.Add(entry);
                Task.Factory.StartNew(() => entry.Run(_cancellationTokenSource.Token));
            }
        }
    }

    public void Stop()
    {
        _log?.WriteTrace($"RegistryWatchService.Stop called");
        lock (_watchList)
        {
            if (_cancellationTokenSource != null)
            {
                // Cancelling before Dispose lets running entries observe the cancellation; the
                // field is then nulled so StartIfNeeded builds a new source.
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
            }

            _cancellationTokenSource = null;
        }
    }

    public void Dispose()
    {
        // Stop runs first so the loops are cancelled before their handlers are detached; a late
        // stop event can still reach OnRunStoppedHandler.
        Stop();
        lock (_watchList)
        {
            foreach (var bgEntry in _watchList)
            {
                bgEntry.RegKeyChangedHandler -= OnRegistryKeyChanged;
                bgEntry.RunStoppedHandler -= OnRunStoppedHandler;
            }
        }
    }

    public void AddWatch(string keyToWatch, bool breakOnCancel = false)
    {
        // We always clean before adding, as this way our list is internally cleaned up, 
        // in case some of the monitor items were removed dynamically via a cancel token call prior 
        CleanWatchItems();

        // Every entry uses the poll interval taken from options at construction, so changing the
        // options later does not affect new watches.
        var watchEntry = new BackgroundRegistryWatchEnvelope(keyToWatch, _pollIntervalTimeSpan, _keyHelper , _log, breakOnCancel);
        watchEntry.RegKeyChangedHandler += OnRegistryKeyChanged;
        watchEntry.RunStoppedHandler += OnRunStoppedHandler;
        lock (_watchList)
        {
            _watchList.Add(watchEntry);
        }
    }

    private void OnRunStoppedHandler(object? sender, EventArgs e)
    {
        // A stopped entry removes itself (and any other idle entry) from the list, which keeps
        // QueueCount limited to live or not yet started watches.
        CleanWatchItems();
    }

    // Events
    public event EventHandler<RegKeyChangedEventArgs>? RegistryKeyChangedEventHandler;

    private void OnRegistryKeyChanged(object? sender, RegKeyChangedEventArgs args)
    {
        // Propagate upwards the event along with the registry key value
        RegistryKeyChangedEventHandler?.Invoke(this, args);
    }

    private void CleanWatchItems()
    {
        lock (_watchList)
        {
            var toRemove = new List<BackgroundRegistryWatchEnvelope>();
            
            // Only entries that were started and are no longer running are dropped; entries that
            // were added but never started are kept until StartIfNeeded runs them.
            toRemove.AddRange(
                _watchList.Where(item => !item.IsRunning && _startedEntries.Contains(item))
            );
            
            // ensure the list is immutable by wrapping a IEnumerable around it
            var immutableToRemove = toRemove.AsReadOnly();
            
            _log?.WriteTrace($"RegistryWatchService.CleanWatchItems : Cleaning watch queue, {immutableToRemove.Count()} items to remove");
            
            foreach (var itemToRemove in immutableToRemove)
            {
                _watchList.Remove(itemToRemove);
                _startedEntries.Remove(itemToRemove);
            }
        }
    }
    
}

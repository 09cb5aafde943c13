/*
 * Tracks checked-out remote files by remote id, storing the UTC time each entry was added or last
 * renewed. StartCleanup seeds the store from GetCheckedOutFilesDelegate and tries to release every
 * entry once. On each timer tick it then retries entries older than one interval, until
 * StopCleanup cancels. A release first asks the remote-status handler, which can simply drop the
 * entry; it then consults CanCheckInFileDelegate and raises OnCheckInFile. An unconfirmed check-in
 * renews the timestamp.
 */
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Events;
using System.Collections.Concurrent;

namespace Lanlalor.Providers.Common.Services;

public class DriveCheckOutStore
{
    private readonly ILogger _log;
    private readonly IConfigProvider _configProvider;
    private readonly CloudDriveContext _driveContext;
    private readonly CloudDriveCapabilities _driveCapabilities;
    private readonly CancellationTokenSource _cleanupCancellation;
    /// <summary>
    /// The cleanup timer compares these times against one interval ago to choose which entries to
    /// retry.
    /// </summary>
    private readonly ConcurrentDictionary<string, DateTime> _checkedOutItems;

    public DriveCheckOutStore(ILogger log, IConfigProvider configProvider, CloudDriveContext driveContext, CloudDriveCapabilities driveCapabilities)
    {
        _log = log;
        _configProvider = configProvider;
        _cleanupCancellation = new CancellationTokenSource();
        _driveContext = driveContext;
        _driveCapabilities = driveCapabilities;
        _checkedOutItems = [];
    }

    public event EventHandler<CheckedOutFileEventArgs> OnCheckRemoteCheckOutStatus;
    public event EventHandler<CheckedOutFileEventArgs> OnCheckInFile;

    public GetCheckedOutFilesDelegate GetCheckedOutFilesDelegate { get; set; }
    public FileCheckedOutDelegate FileCheckedOutDelegate { get; set; }
    public CanCheckInFileDelegate CanCheckInFileDelegate { get; set; }
    public FileCheckedInDelegate FileCheckedInDelegate { get; set; }

    public CloudDriveCapabilities GetDriveCapabilities()
    {
        return _driveCapabilities;
    }

    public async Task StartCleanup()
    {
        // GetCheckedOutFilesDelegate is invoked without a null check, so it must be set before
        // StartCleanup; a null list returned from it is tolerated.
        var checkedOutFiles = GetCheckedOutFilesDelegate(_driveContext);
        checkedOutFiles?.ForEach(x => _checkedOutItems.TryAdd(x, DateTime.UtcNow));

        // Clean on startup
        var allItems = _checkedOutItems.Select(x => x.Key).ToList();
        // Only this startup pass checks remote status; timer passes go straight to the check-in
        // step.
        CleanupCheckOuts(allItems, true);

        var cleanupInterval = TimeSpan.FromSeconds(_configProvider.GetConfig().CheckedOutFilesCleanupIntervalSecs);

        var timer = new PeriodicTimer(cleanupInterval);
        // Loops until StopCleanup cancels the token; WaitForNextTickAsync then throws
        // OperationCanceledException out of StartCleanup.
        while (await timer.WaitForNextTickAsync(_cleanupCancellation.Token))
        {
            // Example: with a 60 s interval, an entry stamped at time t is first selected on a
            // tick later than t + 60 s.
            var filesToClean = _checkedOutItems
                .Where(x => x.Value < DateTime.UtcNow.Add(cleanupInterval.Negate()))
                .Select(x => x.Key).ToList();
            CleanupCheckOuts(filesToClean, false);
        }
    }

    public void StopCleanup()
    {
        _cleanupCancellation.Cancel();
    }

    public bool TryAddItem(string remoteId)
    {
        var result = _checkedOutItems.TryAdd(remoteId, DateTime.UtcNow);

        if (result)
        {
            // FileCheckedOutDelegate is notified only for a newly added id; an id already present
            // keeps its old timestamp.
            FileCheckedOutDelegate?.Invoke(_driveContext, remoteId);
        }
        else
        {
            _log.Debug(_driveContext, "Could not add file '{0}' to check out store", nameof(TryAddItem), remoteId);
        }

        return result;
    }

    public bool TryCheckInItem(string remoteId)
    {
        TryCleanupCheckOut(remoteId, true);

        // The result depends on whether the event handlers removed the id, because
        // TryCleanupCheckOut itself never removes it after a confirmed check-in.
        return !IsItemCheckedOut(remoteId);
    }

    public bool TryRemoveItem(string remoteId)
    {
        var result = _checkedOutItems.TryRemove(remoteId, out _);

        if (result)
        {
            FileCheckedInDelegate?.Invoke(_driveContext, remoteId);
        }
        else
        {
            _log.Debug(_driveContext, "Could not remove file '{0}' from check out store", nameof(TryRemoveItem), remoteId);
        }

        return result;
    }

    public bool IsItemCheckedOut(string remoteId)
    {
        if (!_checkedOutItems.TryGetValue(remoteId, out _))
        {
            return false;
        }

        return true;
    }

    public void ProlongCheckout(string remoteId)
    {
        var found = _checkedOutItems.TryGetValue(remoteId, out var time);

        if (!found)
        {
            return;
        }

        // TryUpdate succeeds only if the stored time still equals the one just read, so a
        // concurrent change wins and this renewal is dropped.
        _checkedOutItems.TryUpdate(remoteId, DateTime.UtcNow, time);
    }

    private void CleanupCheckOuts(IEnumerable<string> remoteIds, bool checkRemote)
    {
        foreach (string remoteId in remoteIds)
        {
            TryCleanupCheckOut(remoteId, checkRemote);
        }
    }

    private void TryCleanupCheckOut(string remoteId, bool checkRemote)
    {
        CheckedOutFileEventArgs args = new(_driveContext, remoteId);

        if (checkRemote)
        {
            // First check remote status
            OnCheckRemoteCheckOutStatus.Invoke(this, args);

            if (args.Confirmed)
            {
                TryRemoveItem(remoteId);

                return;
            }
        }

        // Only an explicit false blocks the check-in; an unset delegate counts as allowed. The
        // timestamp is not renewed, so the next tick retries this id.
        if (CanCheckInFileDelegate?.Invoke(_driveContext, remoteId) == false)
        {
            _log.Debug(_driveContext, "Core indicates that provider can't check in file {0}", nameof(TryCleanupCheckOut), remoteId);

            return;
        }

        // Then check in the file
        OnCheckInFile.Invoke(this, args);

        if (args.Confirmed)
        {
            return;
        }

        // Renewing pushes the next attempt back a full interval; the indexer also re-adds the id
        // if it was removed meanwhile.
        _checkedOutItems[remoteId] = DateTime.UtcNow;
        _log.Debug(_driveContext, "Check out cleanup canceled for '{0}'", nameof(TryCleanupCheckOut), remoteId);
    }
}

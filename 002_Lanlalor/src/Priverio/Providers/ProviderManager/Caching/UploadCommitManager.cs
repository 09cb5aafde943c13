/*
 * Tracks in-flight uploads by remote id and decides when each may commit. One entry is created per
 * upload. If commits are blocked for its cloud drive when EnsureUploadCanCommit runs, the entry is
 * marked not allowed to commit, its result is kept when it finishes, and WaitUploadReadyToCommit
 * lets a later caller wait for that result. FinishUpload removes entries that were allowed to
 * commit, while deferred ones are removed by FinishResume once a result exists. A missing entry
 * counts as completed for IsUploadCompleted and GetRetryCount, but is an error for lookups that go
 * through GetCacheEntry.
 */
using Lanlalor.Providers.Caching;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Exceptions;
using System.Collections.Concurrent;

namespace Priverio.Providers.ProviderManager.Caching;

public class UploadCommitManager
{
    private readonly ILogger _log;
    /// <summary>
    /// Keyed by remote id; ConcurrentDictionary rejects a null key, so callers must pass a real id.
    /// </summary>
    private readonly ConcurrentDictionary<string, CachedUploadOperation> _cachedUploads = new();

    public UploadCommitManager(ILogger log)
    {
        _log = log;
    }

    public void CreateNewEntry(CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext, long operationId, string? remoteId, long size)
    {
        var newUploadOperation = new CachedUploadOperation(cloudDriveContext, operationContext, operationId, size);

        // A second entry for a remote id still being tracked is rejected with NotFound instead of
        // replacing the first.
        if (!_cachedUploads.TryAdd(remoteId!, newUploadOperation))
        {
            _log.Error(cloudDriveContext, "RemoteOperation context could not be added to cache for remote id: {0}.", nameof(CreateNewEntry), remoteId);
            throw new ProviderException(ProviderError.NotFound);
        }
    }

    public bool IsUploadCompleted(string? remoteId)
    {
        // True when no entry exists, which includes an id that was never registered.
        return _cachedUploads.GetValueOrDefault(remoteId!) is null;
    }

    public long GetRetryCount(string? remoteId)
    {
        var cacheEntry = _cachedUploads.GetValueOrDefault(remoteId!);

        if (cacheEntry is null)
        {
            // This is the first try
            return 0;
        }

        return (cacheEntry.RetryCount);
    }

    public void FinishUpload(CloudDriveContext cloudDriveContext, long operationId, string? remoteId, ProviderResult<NodeUpdate> result)
    {
        CachedUploadOperation? cacheEntry = _cachedUploads.GetValueOrDefault(remoteId!);

        if (cacheEntry is null)
        {
            _log.Debug(cloudDriveContext, "RemoteOperation {0} has no cache so ignoring result by upload manager", nameof(FinishUpload), operationId);
            return;
        }

        // A deferred upload keeps its result for WaitUploadReadyToCommit, while any other upload
        // is done and dropped.
        if (!cacheEntry.UploadShouldCommit)
        {
            _log.Debug(cloudDriveContext, "RemoteOperation {0} not fully finished so saving upload result for future resume", nameof(FinishUpload), operationId);
            cacheEntry.FinishUpload(result);
        }
        else
        {
            _log.Debug(cloudDriveContext, "RemoteOperation {0} has fully finished so removing from cache operation context", nameof(FinishUpload), operationId);
            RemoveCacheEntry(cloudDriveContext, remoteId);
        }
    }

    public void FinishResume(CloudDriveContext cloudDriveContext, long operationId, string? remoteId)
    {
        var cacheEntry = _cachedUploads.GetValueOrDefault(remoteId!);

        if (cacheEntry is not null)
        {
            // Each resume counts as one retry, even when the entry is then removed.
            cacheEntry.IncrementRetryCount();

            if (cacheEntry.IsFinished())
            {
                _log.Debug(cloudDriveContext, "RemoteOperation {0} has fully finished so removing from cache operation context", nameof(FinishResume), operationId);
                RemoveCacheEntry(cloudDriveContext, remoteId);
            }
        }
    }

    public async Task<long> WaitUploadReadyToCommit(CloudDriveContext cloudDriveContext, long operationId, string? remoteId)
    {
        var cachedUpload = GetCacheEntry(cloudDriveContext, remoteId);

        // Waiting applies only to uploads deferred by EnsureUploadCanCommit, and any other upload
        // is rejected.
        if (cachedUpload.UploadShouldCommit)
        {
            _log.Debug(cloudDriveContext, "RemoteOperation {0} is not blocked. WaitUploadReadyToCommit is not allowed", nameof(WaitUploadReadyToCommit), operationId);
            throw new ProviderException(ProviderError.NotFound);
        }

        bool isFinished;
        bool isBlocked;

        // Each semaphore release wakes one pass. For example, after a deferral, unblocking gives
        // isBlocked false and isFinished false, so the loop waits again; a later FinishUpload
        // gives isFinished true and the loop ends.
        do
        {
            await cachedUpload.NotificationSemaphore.WaitAsync();

            isFinished = cachedUpload.IsFinished();
            isBlocked = cachedUpload.CommitIsBlocked;

            _log.Debug(cloudDriveContext, "Finished wait for UnblockUpload for {0}: isFinished={1}, isBlocked={2}", nameof(WaitUploadReadyToCommit), remoteId, isFinished, isBlocked);
        }
        while (!isBlocked && !isFinished);

        // A result that has arrived wins over a block, so only a block with no result cancels.
        if (isBlocked && !isFinished)
        {
            _log.Debug(cloudDriveContext, "RemoteOperation {0} canceling UnblockUpload operation because is blocked", nameof(WaitUploadReadyToCommit), operationId);
            throw new ProviderException(ProviderError.UploadOperationCanceled);
        }

        // The entry stays in the cache here, and FinishResume is what removes it.
        if (!cachedUpload!.Result.IsSuccess)
        {
            throw cachedUpload!.Result.Exception;
        }

        return cachedUpload.UploadSize;
    }

    public void SetCommitBlockForAll(CloudDriveContext cloudDriveContext, bool blocked)
    {
        foreach (var (_ , uploadOperation) in _cachedUploads)
        {
            // Only entries of the given drive whose state differs are changed, so each change
            // releases the semaphore once.
            if (Equals(uploadOperation.CloudDriveContext, cloudDriveContext) && uploadOperation.CommitIsBlocked != blocked)
            {
                _log.Debug(cloudDriveContext, "RemoteOperation {0} is set to blocked={1}", nameof(SetCommitBlockForAll), uploadOperation.OperationId, blocked);
                uploadOperation.SetCommitBlock(blocked);
            }
        }
    }

    public bool IsUploadCanCommit(CloudDriveContext cloudDriveContext, string? remoteId)
    {
        var cachedUpload = GetCacheEntry(cloudDriveContext, remoteId);
        return cachedUpload.UploadShouldCommit;
    }

    public void EnsureUploadCanCommit(CloudDriveContext cloudDriveContext, string? remoteId)
    {
        var cachedUpload = GetCacheEntry(cloudDriveContext, remoteId);

        // An upload is deferred only if it is still allowed to commit and its drive is blocked,
        // and the switch is permanent for that entry.
        if (cachedUpload.UploadShouldCommit && cachedUpload.CommitIsBlocked)
        {
            _log.Debug(cloudDriveContext, "RemoteOperation {0} is not allowed to commit", nameof(EnsureUploadCanCommit), cachedUpload.OperationId );
            cachedUpload.SetUploadNotAllowedToCommit();
        }
    }

    public (ProviderOperationContext, long) GetUploadContext(CloudDriveContext context, string remoteId)
    {
        var cacheEntry = GetCacheEntry(context, remoteId);
        return (cacheEntry.OperationContext, cacheEntry.OperationId);
    }

    /// <summary>
    /// Throws NotFound for an unknown id, so every public method that uses this needs a registered
    /// entry.
    /// </summary>
    private CachedUploadOperation GetCacheEntry(CloudDriveContext context, string remoteId)
    {
        var cachedEntry = _cachedUploads.GetValueOrDefault(remoteId);

        if (cachedEntry is null)
        {
            _log.Error(context, "RemoteOperation context could not be found in cache for remote id: {0}.", nameof(GetCacheEntry), remoteId);
            throw new ProviderException(ProviderError.NotFound);
        }

        return cachedEntry;
    }

    private void RemoveCacheEntry(CloudDriveContext cloudDriveContext, string? remoteId)
    {
        _cachedUploads.TryRemove(remoteId!, out _);
    }
}

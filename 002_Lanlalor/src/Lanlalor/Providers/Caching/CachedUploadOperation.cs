/*
 * Holds the state of one cached upload, which UploadCommitManager keys by remote id. The semaphore
 * starts at zero and is released once per finished upload and once per commit-block change. A
 * waiter therefore wakes after each such event and then rereads IsFinished and CommitIsBlocked.
 */
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Caching;

public class CachedUploadOperation
{
    public CloudDriveContext CloudDriveContext { get; }
    public ProviderOperationContext OperationContext { get; }
    public long OperationId { get; private set; }
    public bool CommitIsBlocked { get; private set; }
    public long UploadSize { get; private set; }
    /// <summary>
    /// Starts true and can only be switched to false, never back.
    /// </summary>
    public bool UploadShouldCommit { get; private set; } = true;
    public long RetryCount { get; private set; }
    public ProviderResult<NodeUpdate>? Result { get; private set; }
    public SemaphoreSlim NotificationSemaphore { get; private set; }

    public CachedUploadOperation(CloudDriveContext cloudDriveContext, ProviderOperationContext context, long operationId, long size)
    {
        CloudDriveContext = cloudDriveContext;
        OperationContext = context;
        OperationId = operationId;
        UploadSize = size;
        RetryCount = 0;
        NotificationSemaphore = new SemaphoreSlim(0);
    }

    public bool IsFinished()
    {
        // Finished means a result was recorded, whether it succeeded or not.
        return Result is not null;
    }

    public void IncrementRetryCount()
    {
        RetryCount++;
    }

    public void FinishUpload(ProviderResult<NodeUpdate> result)
    {
        Result = result;

        NotificationSemaphore.Release(releaseCount: 1);
    }

    public void SetUploadNotAllowedToCommit()
    {
        UploadShouldCommit = false;
    }

    public void SetCommitBlock(bool blocked)
    {
        // Releases even when the value is unchanged, but UploadCommitManager only calls this when
        // the state actually changes.
        CommitIsBlocked = blocked;
        NotificationSemaphore.Release(releaseCount: 1);
    }
}

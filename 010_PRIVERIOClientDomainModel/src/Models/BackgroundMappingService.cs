/*
 * Queues drive-mapping requests and runs each one on a background task through up to four optional
 * caller-supplied callbacks: begin, ready-to-map, await-mapping and completed. Failed envelopes
 * are retried after a per-policy delay. Callers add drives with PrepareMappingRequest or
 * AddMapping, which wrap one MapDrivesRequest per drive in an envelope, then call
 * StartProcessIfNeeded to launch a worker loop that builds either sequential batches honouring
 * RunInSequence and DependsOn, or auto-assign batches whose drive letters do not overlap. After
 * each batch, envelopes that completed, were cancelled or hit MaxAttempts are removed from the
 * shared ConcurrentQueue, and the worker sleeps on a wait handle until the earliest NextAttempt or
 * until AddMapping or StopProcessIfNeeded signals it. _processLock serializes batch selection,
 * cleanup and the wait, while _queueLock serializes adding and starting or stopping the worker.
 */
using System.Collections.Concurrent;
using PRIVERIO.Client.CommonServices.Models;
using WELTERIA.PRIVERIO.Logger;
using Lanlalor.Priverio.Ui;

namespace PRIVERIO.Client.DomainModel.Models;

/// <summary>
/// Primarily to be used for long running mapping operations
/// It calculate the time between retries relative to each individual mapping operation
/// </summary>
public class BackgroundMappingService: IDisposable
{
    /// <summary>
    /// Wrapped by the constructor in a LogWithContext with category "Mapping", so every entry
    /// written here carries that category.
    /// </summary>
    private readonly ILog _log;
    /// <summary>
    /// Optional pipeline stages. A null callback makes its stage count as passed, because the
    /// Execute helpers then return null and BuildProcessTask only stops on an explicit false.
    /// </summary>
    private readonly Func<BackgroundMappingEnvelope, Task<bool>>? _beginMappingRequestCallback;
    private readonly Func<BackgroundMappingEnvelope, Task<bool>>? _readyToMapExecutionCallback;
    private readonly Func<BackgroundMappingEnvelope, Task<bool>>? _awaitMappingCallback;
    /// <summary>
    /// Runs only after none of the three earlier stages returned false; its own outcome is not
    /// checked.
    /// </summary>
    private readonly Func<BackgroundMappingEnvelope, Task>? _completedMappingCallback;
    /// <summary>
    /// Shared by the add path, the worker's batch selection and the cleanup. Removal is done by
    /// CleanQueue draining and re-enqueuing the whole queue rather than deleting single items.
    /// </summary>
    private readonly ConcurrentQueue<BackgroundMappingEnvelope> _mappingQueue;
    /// <summary>
    /// Token source of the running worker; StopProcessIfNeeded cancels it, disposes it and sets it
    /// to null.
    /// </summary>
    private CancellationTokenSource? _retryTokenSource;
    /// <summary>
    /// Worker task. StartProcessIfNeeded launches a new one only when this is null or already
    /// completed.
    /// </summary>
    private Task? _retryTask;
    /// <summary>
    /// Set to wake the worker from WaitIfRequired, either after AddMapping enqueues or when
    /// stopping.
    /// </summary>
    private readonly IWaitHandle _queueEvent;
    /// <summary>
    /// Held around batch selection, queue cleanup and the worker's wait, so these never interleave.
    /// </summary>
    private readonly object _processLock = new object();
    /// <summary>
    /// Held by AddMapping, StartProcessIfNeeded and StopProcessIfNeeded. Because it is not
    /// _processLock, AddMapping can still enqueue and signal while the worker blocks in
    /// WaitIfRequired under _processLock.
    /// </summary>
    private readonly object _queueLock = new object();
    
    
    /// <summary>
    /// Every callback is optional; with none supplied, each envelope passes all stages on its first
    /// run. A custom queueEvent replaces the wait/wake mechanism; otherwise an
    /// AutoResetEventWaitHandle is created.
    /// </summary>
    public BackgroundMappingService(ILog log, 
        Func<BackgroundMappingEnvelope, Task<bool>>? beginProcessingCallback = null, 
        Func<BackgroundMappingEnvelope, Task<bool>>? readyToMapCallback = null, 
        Func<BackgroundMappingEnvelope, Task<bool>>? awaitMappingCallback = null,
        Func<BackgroundMappingEnvelope, Task>? completedCallback = null,
        IWaitHandle? queueEvent = null
        )
    {
        _beginMappingRequestCallback = beginProcessingCallback;
        _readyToMapExecutionCallback = readyToMapCallback;
        _awaitMappingCallback = awaitMappingCallback;
        _completedMappingCallback = completedCallback;
        _log = new LogWithContext(log, new LogContext { Category = "Mapping" });
        _mappingQueue = new ConcurrentQueue<BackgroundMappingEnvelope>();
        _queueEvent = queueEvent ?? new AutoResetEventWaitHandle();
    }
    
    /// <summary>
    /// Stores the callback result on the envelope's LastCallbackSuccess and returns it. When no
    /// callback is set it returns null without touching the envelope. The next two helpers follow
    /// the same pattern for their stages.
    /// </summary>
    private async Task<bool?> ExecuteBeginMappingRequestCallback(BackgroundMappingEnvelope mappingInfo)
    {
        if (_beginMappingRequestCallback != null)
        {
            mappingInfo.LastCallbackSuccess = await _beginMappingRequestCallback(mappingInfo);
            return mappingInfo.LastCallbackSuccess;
        }

        return null;
    }
    
    private async Task<bool?> ExecuteReadyToMapCallback(BackgroundMappingEnvelope mappingInfo)
    {
        if (_readyToMapExecutionCallback != null)
        {
            mappingInfo.LastCallbackSuccess = await _readyToMapExecutionCallback(mappingInfo);
            return mappingInfo.LastCallbackSuccess;
        }

        return null;
    }
    
    private async Task<bool?> ExecuteAwaitMappingCallback(BackgroundMappingEnvelope mappingInfo)
    {
        if (_awaitMappingCallback != null)
        {
            mappingInfo.LastCallbackSuccess = await _awaitMappingCallback(mappingInfo);
            return mappingInfo.LastCallbackSuccess;
        }

        return null;
    }
    
    /// <summary>
    /// Completion stage; awaited without any result to check, and skipped when no callback is set.
    /// </summary>
    private async Task ExecuteCompletedMappingCallback(BackgroundMappingEnvelope mappingInfo)
    {
        if (_completedMappingCallback != null)
        {
            await _completedMappingCallback(mappingInfo);
        }
    }
    
    /// <summary>
    /// Builds one envelope per drive and returns a snapshot of the queue. AddMapping skips drives
    /// that are null or share an Id with an already queued drive, so the list can be shorter than
    /// drives: three drives where two share an Id give two envelopes.
    /// </summary>
    public List<BackgroundMappingEnvelope> PrepareMappingRequest(IList<CommonServices.Models.Drive> drives, BackgroundDriveMappingPolicy policy)
    {
        // Only allowed on an empty queue; once anything is queued, further drives must go through
        // AddMapping.
        if (!_mappingQueue.IsEmpty)
        {
            throw new InvalidOperationException("Drive mappings have already been prepared");
        }
        
        _log.WriteDebug($"Entering the preparing mapping request for application: {policy.ApplicationId}");

        foreach (var drive in drives)
        {
            AddMapping(drive, policy);
        }
        
        // ToList copies the queue's membership at this moment. Later removals are not reflected,
        // but the listed envelopes are the same objects the worker goes on updating.
        return _mappingQueue.ToList();
    }

    /// <summary>
    /// Turns a drive into a single-entry MapDrivesRequest, wraps it with the policy and the
    /// optional dependency Id in an envelope keyed by drive.Id, and enqueues it. Reached only
    /// through AddMapping, which holds _queueLock and has already checked that the Id is not
    /// queued.
    /// </summary>
    private void PrepareMapping(BackgroundDriveMappingPolicy policy, CommonServices.Models.Drive drive, Guid dependsOn = default)
    {
        _log.WriteTrace("Preparing drive " + drive.Label + " request");
        
        var request = new MapDrivesRequest();
        MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId driveTypeId;
        // Each listed PriverioDriveType maps to one DriveTypeId. Any other type throws here,
        // before anything is enqueued.
        switch (drive.DriveType)
        {
            case Common.Enums.PriverioDriveType.DynamicMicrosoftTeams:
                driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.CloudDrive;
                break;
            case Common.Enums.PriverioDriveType.DynamicSharePointSites:
                driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.CloudStorage;
                break;
            case Common.Enums.PriverioDriveType.DirectSharePointSite:
                driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.CloudFolder;
                break;
            case Common.Enums.PriverioDriveType.DynamicCustom:
                driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.LocalDrive;
                break;
            case Common.Enums.PriverioDriveType.DirectOneDrive:
                driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.DwebDrive;
                break;
            case Common.Enums.PriverioDriveType.DirectSharePointDocumentLibrary:
                driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.LinuxDrive;
                break;
            case Common.Enums.PriverioDriveType.DirectSharedOneDrive:
                driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.ServiceVmDrive;
                break;
            case Common.Enums.PriverioDriveType.DynamicOneDriveShortcuts:
                driveTypeId = MapDrivesRequest.Types.DriveMapping.Types.DriveTypeId.ExternalDrive;
                break;
            default:
                throw new NotImplementedException("Wrong drive type is listed");
        }
        
        // Ids are sent as their string forms, and a missing letter or label as an empty string.
        // Drive type properties come straight from the drive, and the folder redirection policy is
        // converted by GrpcMarshalling.
        var mapping = new MapDrivesRequest.Types.DriveMapping
        {
            ApplicationId = $"{policy.ApplicationId}", 
            DriveId = $"{drive.Id}", 
            DriveLetter = drive.DriveLetter ?? "",
            DriveLabel = drive.Label ?? "",
            DriveTypeId = driveTypeId,
            DriveTypeProperties = drive.CloudDriveSetting,
            RedirectedFolders = GrpcMarshalling.Marshal(drive.FolderRedirectionPolicy)
        };
        
        // The request always carries exactly this one drive mapping.
        request.Drives.Add(mapping);
        
        // dependsOn stays the default Guid when no dependency was given, which GetNextBatch treats
        // as independent.
        var envelope = new BackgroundMappingEnvelope(drive.Id, drive, request, policy, dependsOn);
        _mappingQueue.Enqueue(envelope);
    }

    

    /// <summary>
    /// Enqueues one drive and wakes the worker. A null drive, or one whose Id is still queued, is
    /// ignored, so re-adding a pending drive has no effect; once its envelope has been removed, the
    /// drive can be added again.
    /// </summary>
    public void AddMapping(CommonServices.Models.Drive? drive, BackgroundDriveMappingPolicy policy, Guid dependsOnId = default)
    {
        if (drive == null)
        {
            return;
        }

        _log.WriteTrace("Adding mapping to the queue for processing " + drive.Label);
        lock (_queueLock)
        {
            // The duplicate check and the enqueue run under the same lock, so two concurrent adds
            // of one drive cannot both pass.
            if (!_mappingQueue.Any(x => x.Id == drive.Id))
            {
                // For a drive with candidate letters and a positive MaxAttempts no larger than the
                // letter count, raises MaxAttempts so every letter can be tried. For example, 3
                // letters with MaxAttempts 2 becomes 4; MaxAttempts 0 or 5 is left as is.
                if (drive.DriveLetters?.Any() == true && 
                    policy.MaxAttempts > 0 && 
                    policy.MaxAttempts <= drive.DriveLetters.Count())
                {
                    _log.WriteTrace("Auto adjusting the max attempts to match the number of drives letters + 1 to ensure it will process all of the letters");
                    policy.MaxAttempts = drive.DriveLetters.Count() + 1;
                }
                
                PrepareMapping(policy, drive, dependsOnId);
                _log.WriteTrace("Waking up the background mapping process");
                // Lets an idle or sleeping worker pick up the new envelope without waiting out its
                // current delay.
                _queueEvent.Set();
            }
        }
    }
    
    /// <summary>
    /// Cancels the worker's token and sets the wait handle, so a worker blocked in WaitIfRequired
    /// returns and sees the cancellation at the top of its loop. It does not wait for the worker to
    /// end, and queued envelopes stay queued.
    /// </summary>
    public void StopProcessIfNeeded()
    {
        _log.WriteDebug("Stopping the mapping process queue");
        lock (_queueLock)
        {
            if (_retryTokenSource != null)
            {
                _retryTokenSource.Cancel();
                _log.WriteTrace("Waking up the background process so it can terminate from the cancellation token");
                _queueEvent.Set();
                _retryTokenSource.Dispose();
            }
            // Clearing both fields lets the next StartProcessIfNeeded create a new token source
            // and worker.
            _retryTask = null;
            _retryTokenSource = null;
        }
    }
    
    /// <summary>
    /// Starts a worker only if none is running, so isAutoAssign takes effect only when a new worker
    /// is launched. true selects non-overlapping parallel batches; false selects sequential
    /// batches.
    /// </summary>
    public void StartProcessIfNeeded(bool isAutoAssign = false)
    {
        _log.WriteDebug("Starting the mapping process queue");
        lock (_queueLock)
        {
            if (_retryTask == null || _retryTask.IsCompleted)
            {
                _retryTokenSource = new CancellationTokenSource();
                // The long-lived loop runs on the thread pool and its task is kept in _retryTask.
                _retryTask = Task.Run(() => BackgroundWorkerProcess(isAutoAssign, _retryTokenSource.Token));
            }
        }
    }

    /// <summary>
    /// Snapshot count, including envelopes that are waiting for a retry.
    /// </summary>
    public int GetQueueCount()
    {
        return _mappingQueue.Count;
    }
    /// <summary>
    /// Runs one of the two loops until cancellation. Any other exception ends the loop and is only
    /// logged, which leaves _retryTask completed so a later StartProcessIfNeeded launches a new
    /// worker. OperationCanceledException is not caught and ends the task.
    /// </summary>
    private async Task BackgroundWorkerProcess(bool isAutoAssign, CancellationToken cancellationToken)
    {
        try
        {
            if (isAutoAssign)
            {
                // Parallel process
                await BackgroundAutoAssignParallelProcessAsync(cancellationToken);
            }
            else
            {
                // Sequential process
                await BackgroundSequentialProcessAsync(cancellationToken);
            }
        }
        catch (Exception e) when (e is not OperationCanceledException)
        {
            _log.WriteError("Error in the background worker process, queue processing is terminated: " + e.Message);
        }
        
    }

    /// <summary>
    /// Each pass selects envelopes that share no drive letters with other queued envelopes, runs
    /// them, then waits for the earliest NextAttempt. Cancellation is checked only at the top of a
    /// pass, so a running batch finishes first.
    /// </summary>
    private async Task BackgroundAutoAssignParallelProcessAsync(CancellationToken cancellationToken)
    {
         
        while (!cancellationToken.IsCancellationRequested)
        {
            // ToArray enumerates the iterator once, straight away, so its lock is taken and
            // released within this synchronous call and Attempts rises only once per selected
            // envelope.
            var batch = GetNextNonOverlappingAutoAssignedBatch().ToArray();
            
            // Process the batch
            try
            {
                if (batch.Length > 0)
                {
                    _log.WriteTrace($"There are {batch.Length} items in the auto assign parallel batch");

                    // Select is lazy; BuildProcessTask is called for each envelope as
                    // RunTasksWithControlledParallelism enumerates the sequence.
                    var tasks = batch.Select(BuildProcessTask);
                    await RunTasksWithControlledParallelism(tasks);
                }
            }
            catch (Exception e) when(e is not OperationCanceledException)
            {
                // A callback exception from one envelope surfaces here after the whole batch has
                // ended. The loop continues, and that envelope keeps its current state and
                // NextAttempt unless cleanup dropped it for reaching MaxAttempts.
                _log.WriteWarning("Error processing background mapping: " + e.Message);
            }
            
            // Wait for the next period
            lock(_processLock)
            {
                // _processLock is held during the wait so cleanup cannot run meanwhile. AddMapping
                // and StopProcessIfNeeded use _queueLock and can still set the handle.
                WaitIfRequired(_mappingQueue
                    .OrderBy(m => m.NextAttempt)
                    .FirstOrDefault());
            }
        }
    }

    /// <summary>
    /// Same loop shape as the auto-assign loop, but batches come from GetNextBatch, which honours
    /// RunInSequence and DependsOn.
    /// </summary>
    private async Task BackgroundSequentialProcessAsync(CancellationToken cancellationToken)
    {
        while (!cancellationToken.IsCancellationRequested)
        {
            var batch = GetNextBatch();

            // Process the batch
            try
            {
                if (batch.Count > 0)
                {
                    _log.WriteTrace($"There are {batch.Count} items in the batch");
                    
                    var tasks = batch.Select(BuildProcessTask);

                    // Awaited before the next selection, so an envelope is not picked again while
                    // its previous run is still in progress.
                    await RunTasksWithControlledParallelism(tasks);
                }
            }
            catch (Exception e) when(e is not OperationCanceledException)
            {
                _log.WriteWarning("Error processing background mapping: " + e.Message);
            }
            
            // Wait for the next period
            lock(_processLock)
            {
                WaitIfRequired(_mappingQueue
                    .OrderBy(m => m.NextAttempt)
                    .FirstOrDefault());
            }
        }
    }

    /// <summary>
    /// Awaits every task in the sequence, each inside a three-permit semaphore section, and
    /// completes when all have finished. If any task faulted, awaiting WhenAll rethrows the first
    /// exception after the rest have ended.
    /// </summary>
    private async Task RunTasksWithControlledParallelism(IEnumerable<Task> tasks)
    {
        const int threadCount = 3;
        var throttler = new SemaphoreSlim(threadCount);
        await Task.WhenAll(tasks.Select(async task =>
        {
            await throttler.WaitAsync();
            try
            {
                await task;
            }
            finally
            {
                // Released in finally so a faulted task does not keep its permit.
                throttler.Release();
            }
        }));
    }
    /// <summary>
    /// Runs one envelope through begin, ready-to-map and await-mapping. The first stage that
    /// returns false sets the retry state through its Handle method and stops; passing all three
    /// marks the envelope Completed and calls the completed callback. The finally block then
    /// removes it if it is finished or out of attempts.
    /// </summary>
    private async Task BuildProcessTask(BackgroundMappingEnvelope mappingEnvelope)
    {
        try
        {
            // Call the initial attempt, if that fails set the next attempt interval
            var beginAttempt = await ExecuteBeginMappingRequestCallback(mappingEnvelope);

            // Compared with false so that a null result from a missing callback is not treated as
            // a failure.
            if (beginAttempt == false)
            {
                HandleBeginFailure(mappingEnvelope);
                _log.WriteTrace($"Begin processing not permitted for {mappingEnvelope.Drive.Label}, setting nextAttempt to {mappingEnvelope.NextAttempt}");
                return;
            }
            
            // Set only after the begin stage passes; on a begin failure the state is left to
            // HandleBeginFailure.
            mappingEnvelope.MessageState = BackgroundDriveMappingState.Executing;

            // Handle the ready to map callback
            var readyToMapCallback = await ExecuteReadyToMapCallback(mappingEnvelope);

            if (readyToMapCallback == false)
            {
                // Ready-to-map failures always retry after the policy delay, whatever the group
                // type.
                HandleStandardFailure(mappingEnvelope);
                _log.WriteTrace($"Ready To Map not permitted for {mappingEnvelope.Drive.Label}, setting nextAttempt to {mappingEnvelope.NextAttempt}");
                return;
            }

            // Handle waiting for mapping
            var awaitingMappingCallback = await ExecuteAwaitMappingCallback(mappingEnvelope);

            if (awaitingMappingCallback == false)
            {
                // For groups other than SingleDriveLetter this sets Cancelled, which the cleanup
                // in finally then removes from the queue.
                HandleAwaitFailure(mappingEnvelope);
                _log.WriteTrace($"Awaiting Mapping not permitted for {mappingEnvelope.Drive.Label}, setting nextAttempt to {mappingEnvelope.NextAttempt}");
                return;

            }

            // Completed the mapping steps
            mappingEnvelope.MessageState = BackgroundDriveMappingState.Completed;
            // The state is already Completed when the callback runs, so the cleanup in finally
            // removes the envelope even if the callback throws.
            await ExecuteCompletedMappingCallback(mappingEnvelope);
        }
        finally
        {
            // Clean up the completed/cancelled/not attempted maxed out mappings 
            CleanQueueIfNeeded(mappingEnvelope);
        }
    }
    
    /// <summary>
    /// Single-letter groups retry after DelayOnRetry. Multiple-letter groups move to the next
    /// candidate letter at once; after the last letter they either stop as OutOfLetters, when
    /// Attempts equals the letter count, or restart from the first letter after DelayOnRetry. Other
    /// group types leave the envelope unchanged. For letters E,F,G starting at cycle 0: the first
    /// failure gives F, the second G, and the third gives OutOfLetters if Attempts is then 3.
    /// </summary>
    private static void HandleBeginFailure(BackgroundMappingEnvelope mappingEnvelope)
    {
        if (mappingEnvelope.Policy.MappingGroupType == MappingGroupType.SingleDriveLetter)
        {
            mappingEnvelope.MessageState = BackgroundDriveMappingState.Failed;
            mappingEnvelope.NextAttempt = DateTime.UtcNow + mappingEnvelope.Policy.DelayOnRetry;
        } else if (mappingEnvelope.Policy.MappingGroupType == MappingGroupType.MultipleDriveLetters)
        {
            mappingEnvelope.LetterCycle++;

            // A letter remains while the incremented cycle is still a valid index into
            // DriveLetters.
            if (mappingEnvelope.Drive.DriveLetters.Count() > mappingEnvelope.LetterCycle)
            {
                // If there are letters remaining then it will attempt to use the next one fast
                mappingEnvelope.MessageState = BackgroundDriveMappingState.NextLetter;
                mappingEnvelope.DriveLetterToMount = mappingEnvelope.Drive.DriveLetters[mappingEnvelope.LetterCycle];
                // NextAttempt of now puts the envelope first in the ordering, so it is tried on
                // the next pass.
                mappingEnvelope.NextAttempt = DateTime.UtcNow;
            } else if (mappingEnvelope.Drive.DriveLetters.Count() == mappingEnvelope.Attempts)
            {
                // If there are no letters remaining it means it has attempted all of the letters allowed
                mappingEnvelope.MessageState = BackgroundDriveMappingState.OutOfLetters;
                // OutOfLetters is not a drop state in ShouldBeDropped; the envelope stays queued
                // until it completes, is cancelled or reaches MaxAttempts.
                mappingEnvelope.DriveLetterToMount = null;
                mappingEnvelope.NextAttempt = DateTime.UtcNow;
            }
            else
            {
                // Not fully attempted yet, but it has looped through all of the letters once
                mappingEnvelope.MessageState = BackgroundDriveMappingState.Failed;
                // But it needs to wait until timer in that case now
                mappingEnvelope.NextAttempt = DateTime.UtcNow + mappingEnvelope.Policy.DelayOnRetry;
                // Resets the cycle so the next round starts again at the first letter.
                mappingEnvelope.DriveLetterToMount = mappingEnvelope.Drive.DriveLetters[0];
                mappingEnvelope.LetterCycle = 0;
            }
        }
    }

    /// <summary>
    /// Single-letter groups retry after DelayOnRetry. Every other group type is cancelled at once
    /// and so removed by the cleanup that follows in BuildProcessTask.
    /// </summary>
    private static void HandleAwaitFailure(BackgroundMappingEnvelope mappingEnvelope)
    {
        if (mappingEnvelope.Policy.MappingGroupType == MappingGroupType.SingleDriveLetter)
        {
            mappingEnvelope.MessageState = BackgroundDriveMappingState.Failed;
            mappingEnvelope.NextAttempt = DateTime.UtcNow + mappingEnvelope.Policy.DelayOnRetry;
        }
        else
        {
            mappingEnvelope.MessageState = BackgroundDriveMappingState.Cancelled;
            mappingEnvelope.NextAttempt = DateTime.UtcNow;
        }
    }
    
    /// <summary>
    /// Plain delayed retry, used for ready-to-map failures.
    /// </summary>
    private static void HandleStandardFailure(BackgroundMappingEnvelope mappingEnvelope)
    {
        mappingEnvelope.MessageState = BackgroundDriveMappingState.Failed;
        mappingEnvelope.NextAttempt = DateTime.UtcNow + mappingEnvelope.Policy.DelayOnRetry;
    }

    /// <summary>
    /// Blocks the worker until the next envelope is due. With an empty queue it waits until
    /// signalled; otherwise it waits out the remaining time but returns early if signalled. For
    /// example, a NextAttempt 4.5 s ahead waits up to 4.5 s, and one now or in the past returns at
    /// once so the loop runs another pass.
    /// </summary>
    private void WaitIfRequired(BackgroundMappingEnvelope? nextItemToProcess)
    {
        if (nextItemToProcess == null)
        {
            _log.WriteTrace("Background mapping process going into idle");
            
            // No timeout: only a Set from AddMapping or StopProcessIfNeeded resumes the loop.
            _queueEvent.WaitOne();
        }
        else
        {
            // Negative when the envelope is overdue, in which case the wait is skipped.
            var timeUntilNextProcess = nextItemToProcess.NextAttempt - DateTime.UtcNow;
            if (timeUntilNextProcess.TotalSeconds > 0)
            {
                _log.WriteTrace($"Waiting for {timeUntilNextProcess.TotalSeconds} seconds for the next retry");
                _queueEvent.WaitOne(timeUntilNextProcess);
            }
        }
    }
    
    
    /// <summary>
    /// Selects envelopes for one sequential pass in NextAttempt order and removes those that are
    /// finished or out of attempts. At most one RunInSequence envelope joins a batch. Dependents
    /// wait until their dependency is Completed, Failed or gone, and Failed envelopes wait for
    /// their NextAttempt. Attempts is incremented here, at selection, before the envelope runs.
    /// </summary>
    private List<BackgroundMappingEnvelope> GetNextBatch()
    {
        var mappings = new List<BackgroundMappingEnvelope>();
        
        lock(_processLock)
        {
            if (_mappingQueue.Count > 0)
            {
                _log.WriteDebug($"Queue processing has {_mappingQueue.Count()} items");

                
                var mappingsToRemove = new List<BackgroundMappingEnvelope>();
                
                
                // OrderBy buffers the queue contents, so CleanQueue can rebuild the queue after
                // the loop without disturbing this iteration.
                var envelopes = _mappingQueue.OrderBy(m => m.NextAttempt);

                foreach (var mappingEnvelope in envelopes)
                {
                    // This should never be processed, only if the caller adds it directly to the queue
                    if (mappingEnvelope.MessageState == BackgroundDriveMappingState.None)
                    {
                        continue;
                    }
                    
                    // Check to see if the mapping should be removed from the queue
                    var dropMappings = ShouldBeDropped(mappingEnvelope);

                    // Envelopes to drop are collected and removed after the loop, and are never
                    // selected.
                    if (dropMappings.Any())
                    {
                        // It should be dropped will remove it in the clean up stage
                        mappingsToRemove.AddRange(dropMappings);
                        continue;
                    }

                    // We don't know if this one has successfully mapped yet so it shouldn't include
                    // it in the retry results, it should wait until the next attempt time comes up
                    if (mappingEnvelope.MessageState == BackgroundDriveMappingState.Failed &&
                        DateTime.UtcNow < mappingEnvelope.NextAttempt)
                    {
                        // Only Failed envelopes are held back by time. NextLetter and OutOfLetters
                        // set NextAttempt to now anyway, and any other state is selected
                        // regardless of NextAttempt.
                        continue;
                    }

                    // Envelopes are visited in NextAttempt order, so the earliest RunInSequence
                    // envelope takes the slot; non-sequential envelopes are not limited.
                    if (mappingEnvelope.Policy.RunInSequence)
                    {
                        // Check to see if it already added one to the batch of the sequential type
                        // If it did then it cannot continue until it's done
                        if (mappings.Any(x => x.Policy.RunInSequence))
                        {
                            _log.WriteTrace($"A sequential mapping is already in the queue, {mappingEnvelope.Drive.Label} will run in the next batch.");

                            continue;
                        }
                    }

                    // The default Guid means the envelope has no dependency.
                    if (mappingEnvelope.DependsOn == default)
                    {
                        mappings.Add(mappingEnvelope);
                        // Attempts counts selections. With MaxAttempts 3, the cleanup after the
                        // third run drops the envelope if it has not already been removed.
                        mappingEnvelope.Attempts++;
                    }
                    else
                    {
                        // Check to see if the previous included item has already completed
                        if (DependOnCompleted(mappingEnvelope))
                        {
                            mappings.Add(mappingEnvelope);
                            mappingEnvelope.Attempts++;
                        }
                        else
                        {
                            _log.WriteTrace($"The previous drive mapping is not in a completed state that this item depends on: {mappingEnvelope.Drive.Label} will check in the next batch.");
                        }
                    }
                }
                
                // Remove the items that should be dropped
                // Of the decided mappings
                CleanQueue(mappingsToRemove);
            }
        }
        
        
        // Empty when the queue is empty or nothing is selectable; the caller then goes straight to
        // waiting.
        return mappings;
    }
    
    /// <summary>
    /// Iterator that picks envelopes for one parallel pass after first removing finished or
    /// maxed-out ones. The earliest envelope is always taken. Others are taken unless they are
    /// Failed and not yet due, provided they have no drive letters or share none with any other
    /// queued envelope. For example, with A{E,F} earliest, B{F,G} and C{}, A and C are taken and B
    /// is skipped because A also has F. DependsOn, RunInSequence and the None state are not checked
    /// here.
    /// </summary>
    private IEnumerable<BackgroundMappingEnvelope> GetNextNonOverlappingAutoAssignedBatch()
    {
        // The lock is held for the whole enumeration, so the iterator must be enumerated once and
        // synchronously, as the caller's ToArray does.
        lock(_processLock)
        {
            _log.WriteDebug($"Queue auto assign parallel processing has {_mappingQueue.Count} items");

            if(_mappingQueue.IsEmpty)
                yield break;
            
            var dropMappings = _mappingQueue.Where(mapping => ShouldBeDropped(mapping).Any());
            
            // ToList evaluates the lazy Where before CleanQueue starts draining the queue.
            var mappingsToRemove = dropMappings.ToList();
            // Remove the items that should be dropped
            // Of the decided mappings
            CleanQueue(mappingsToRemove);

            var envelopes = _mappingQueue.OrderBy(mapping => mapping.NextAttempt);

            // The index identifies the earliest envelope, which is returned without the due-time
            // or overlap checks.
            foreach (var (mappingEnvelope, index) in envelopes.Select((Envelope, Index) => (Envelope, Index)))
            {
                if (index == 0)
                {
                    mappingEnvelope.Attempts++;
                    yield return mappingEnvelope;
                    continue;
                }

                if (mappingEnvelope.MessageState == BackgroundDriveMappingState.Failed &&
                    DateTime.UtcNow < mappingEnvelope.NextAttempt)
                {
                    continue;
                }
                
                if(mappingEnvelope.Drive.DriveLetters == null ||
                   mappingEnvelope.Drive.DriveLetters.Count == 0)
                {
                    mappingEnvelope.Attempts++;
                    yield return mappingEnvelope;
                    continue;
                }
                
                // Compares against every other queued envelope, not only those already yielded.
                // Two pending envelopes that share a letter therefore block each other, unless one
                // of them is first in order.
                var currentSelectedMappings = _mappingQueue.Where(m => m.Id != mappingEnvelope.Id).ToArray();
                
                var overlap = false;
                foreach (var selectedMapping in currentSelectedMappings)
                {
                    // Stops scanning the remaining envelopes once a shared letter has been found.
                    if(overlap)
                        break;

                    foreach (var mappingEnvelopeLetter in mappingEnvelope.Drive.DriveLetters ?? new List<char>())
                    {
                        if (selectedMapping.Drive.DriveLetters?.Contains(mappingEnvelopeLetter) == true)
                        {
                            overlap = true;
                            continue;
                        }
                    }
                }

                if (overlap is false)
                {
                    mappingEnvelope.Attempts++;
                    yield return mappingEnvelope;
                }
            }
        }
    }
    
    /// <summary>
    /// A dependency counts as satisfied when it is no longer queued, or is Completed or Failed, so
    /// a dependent may run after its dependency's first failure without waiting for that
    /// dependency's retries.
    /// </summary>
    private bool DependOnCompleted(BackgroundMappingEnvelope mappingEnvelope)
    {
        var dependsOnEnvelope = _mappingQueue.FirstOrDefault(x => x.Id == mappingEnvelope.DependsOn);
            
        if (dependsOnEnvelope == null)
        {
            return true;    // It's not there anymore it's safe to proceed, just in case it just removes it.  If waiting for cancel it will still know.
        }
        
        if (dependsOnEnvelope.MessageState == BackgroundDriveMappingState.Completed ||
            dependsOnEnvelope.MessageState == BackgroundDriveMappingState.Failed)
        {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Returns the envelope once if it is Completed or Cancelled, or if its Attempts has reached a
    /// positive MaxAttempts; twice if both hold; and an empty list otherwise. Callers only test Any
    /// or membership. A MaxAttempts of 0 or less sets no limit.
    /// </summary>
    private List<BackgroundMappingEnvelope> ShouldBeDropped(BackgroundMappingEnvelope mappingEnvelope)
    {
        List<BackgroundMappingEnvelope> mappingsToRemove = new();
        
        // It has been completed or cancelled
        if (mappingEnvelope.MessageState is BackgroundDriveMappingState.Completed or BackgroundDriveMappingState.Cancelled)
        {
            _log.WriteTrace($"Mapping {mappingEnvelope.MessageState} ({mappingEnvelope.Drive.DriveLetter})");
            mappingsToRemove.Add(mappingEnvelope);
        }
                    
        // It has reached its maximum attempts
        if (mappingEnvelope.Policy.MaxAttempts > 0 && mappingEnvelope.Attempts >= mappingEnvelope.Policy.MaxAttempts)
        {
            _log.WriteTrace($"Mapping failed after {mappingEnvelope.Attempts} attempts: {mappingEnvelope.Drive.DriveLetter}");
            mappingsToRemove.Add(mappingEnvelope);
        }

        return mappingsToRemove;
    }

    /// <summary>
    /// Called from BuildProcessTask's finally after each run, so an envelope leaves the queue as
    /// soon as its own run completes it, cancels it or uses up its attempts.
    /// </summary>
    private void CleanQueueIfNeeded(BackgroundMappingEnvelope mappingEnvelope)
    {
        // Clean up the completed/cancelled/not attempted maxed out mappings 
        lock(_processLock)
        {
            var mappingsToRemove = ShouldBeDropped(mappingEnvelope);
            
            CleanQueue(mappingsToRemove);
        }
    }
    
    /// <summary>
    /// Removes the listed envelopes by draining the whole queue into a temporary queue and
    /// re-enqueuing the rest, which keeps their relative order. Callers hold _processLock but
    /// AddMapping does not, so an envelope enqueued during the drain is kept along with the others.
    /// </summary>
    private void CleanQueue(List<BackgroundMappingEnvelope> mappingsToRemove)
    {
        var mappingsToKeep = new ConcurrentQueue<BackgroundMappingEnvelope>();
        while (_mappingQueue.TryDequeue(out var mapping))
        {
            // An empty list leaves the queue contents unchanged.
            if (!mappingsToRemove.Contains(mapping))
            {
                mappingsToKeep.Enqueue(mapping);
            }
            else
            {
                _log.WriteTrace("Removing from mapping queue " + mapping.Drive.DriveLetter);
            }
        }
        
        while (mappingsToKeep.TryDequeue(out var mappingEnvelope))
        {
            _mappingQueue.Enqueue(mappingEnvelope);
        }
    }

    /// <summary>
    /// Stops the worker, discards all queued envelopes and disposes the wait handle. The worker
    /// task is not awaited.
    /// </summary>
    public void Dispose()
    {
        StopProcessIfNeeded();
        // Discarded envelopes get no completed callback.
        while (_mappingQueue.TryDequeue(out _)) { }
        _queueEvent.Dispose();
    }
}

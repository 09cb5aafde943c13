/*
 * Admits provider operations one at a time in priority order while capping how many run at once,
 * both in total and per operation kind. Each waiter adds a ProviderManagerTaskSlot to a pending
 * list and then loops: under _lock it checks whether it heads the list and has capacity, and if
 * not it parks on a fresh notification token until woken. PlanTasks re-sorts the pending list and
 * wakes only its head; it runs whenever the active set changes, so after FinishTask the next
 * eligible task is woken. A shutdown request on the slot's token admits the slot at once, whatever
 * its capacity.
 */
using Lanlalor.Priverio.Providers;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Models;


namespace Lanlalor.Priverio.Providers
{
    public class ProviderManagerScheduler : IProviderManagerScheduler
    {
        private readonly ILogger _logger;
        private readonly ProviderManagerSchedulerPolicy _policy;

        /// <summary>
        /// Guards both task lists and every capacity decision; a waiter releases it before it
        /// awaits.
        /// </summary>
        private readonly object              _lock;
        private readonly List<ProviderManagerTaskSlot> _pendingTasks;
        private readonly List<ProviderManagerTaskSlot> _activeTasks;

        /// <summary>
        /// Incremented once per slot; the ids give first-come order among tasks of equal capacity
        /// and priority.
        /// </summary>
        private ulong _idGenerator;


        public ProviderManagerScheduler(ProviderManagerSchedulerPolicy policy, ILogger logger)
        {
            _policy = policy;
            _logger = logger;

            _lock         = new object();
            _pendingTasks = new List<ProviderManagerTaskSlot>();
            _activeTasks  = new List<ProviderManagerTaskSlot>();

            _idGenerator = 0;
        }

        public async Task<ProviderManagerTaskSlot> WaitSlotForTask(IProvider provider, CloudDriveContext driveContext, ProviderOperationContext operationContext)
        {
            ulong id = _idGenerator++;
            var taskSlot = new ProviderManagerTaskSlot(id, driveContext, operationContext, provider);
            lock (_lock)
            {
                _logger?.Trace(driveContext, "Task {0} / {1} will be added to wait list", nameof(WaitSlotForTask) ,taskSlot.Id, taskSlot.OperationContext.OperationType);
                _pendingTasks.Add(taskSlot);
                // Sorting here, and not only in PlanTasks, puts the new slot in its correct place
                // before its first check against _pendingTasks[0].
                _pendingTasks.Sort((left, right) => CompareAccordingPriority(left, right));
            }

            while (true)
            {
                CancellationTokenSource waitTokenSource;
                lock (_lock)
                {
                    // Shutdown bypasses both the head-of-list rule and the limits, so the slot
                    // becomes active and is returned; it still has to go through FinishTask to
                    // leave _activeTasks.
                    if (taskSlot.ShutdownToken.IsCancellationRequested)
                    {
                        _logger?.Trace(driveContext, "Task {0} / {1} has detected shutdown request", nameof(WaitSlotForTask), taskSlot.Id, taskSlot.OperationContext.OperationType);
                        _activeTasks.Add(taskSlot);
                        _pendingTasks.Remove(taskSlot);

                        PlanTasks();
                        break;
                    }
                    // Only the head of the sorted list may start; moving it to active changes
                    // capacity, so PlanTasks re-sorts and wakes the next head, which then rechecks
                    // for itself.
                    if (_pendingTasks[0] == taskSlot && IsTaskHasCapacity(taskSlot))
                    {
                        _logger?.Trace(driveContext, "Task {0} / {1} is highest prio!"            , nameof(WaitSlotForTask), taskSlot.Id, taskSlot.OperationContext.OperationType);
                        _activeTasks.Add(taskSlot);
                        _pendingTasks.Remove(taskSlot);

                        PlanTasks();
                        break;
                    }
                    else if (_pendingTasks[0] == taskSlot && !IsTaskHasCapacity(taskSlot) && IsAnyTaskHasCapacity())
                    {
                        _logger?.Trace(driveContext, "Task {0} / {1} is highest prio but no capacity - re-plan", nameof(WaitSlotForTask), taskSlot.Id, taskSlot.OperationContext.OperationType);
                        PlanTasks();
                    }
                    else if (_pendingTasks[0] == taskSlot)
                    {
                        _logger?.Trace(driveContext, "Task {0} / {1} is highest prio but no capacity", nameof(WaitSlotForTask), taskSlot.Id, taskSlot.OperationContext.OperationType);
                    }
                    // Notify inside CreateNewNotificationToken cancels the previous token before
                    // the new one replaces it. Because the token is made under the lock, a later
                    // Notify from PlanTasks cancels it, and the await below then ends at once even
                    // if the Notify lands before the await starts.
                    taskSlot.CreateNewNotificationToken();
                    waitTokenSource = CancellationTokenSource.CreateLinkedTokenSource(taskSlot.NotificationToken, taskSlot.ShutdownToken);
                }

                _logger?.Trace(driveContext, "Task {0} / {1} - wait next slot", nameof(WaitSlotForTask), taskSlot.Id, taskSlot.OperationContext.OperationType);
                // A delay of -1 waits with no timeout until either linked token is cancelled;
                // ContinueWith turns the cancelled task into a completed one, so no exception
                // escapes and the loop rechecks.
                await Task.Delay(-1, waitTokenSource.Token).ContinueWith(t => true);
            }

            _logger?.Trace(driveContext, "Task {0} / {1} can be executed", nameof(WaitSlotForTask), taskSlot.Id, taskSlot.OperationContext.OperationType);
            return taskSlot;
        }

        /// <summary>
        /// Takes the slot returned by WaitSlotForTask once its work ends; removing it frees
        /// capacity, and PlanTasks wakes the new head.
        /// </summary>
        public void FinishTask(ProviderManagerTaskSlot taskSlot)
        {
            lock (_lock)
            {
                _activeTasks.Remove(taskSlot);
                _logger?.Trace(taskSlot.DriveContext, "Task {0} / {1} is finished", nameof(FinishTask), taskSlot.Id, taskSlot.OperationContext.OperationType);

                PlanTasks();
            }
        }

        /// <summary>
        /// The sort must be redone here because the comparison depends on the current active set:
        /// the same pending slot can gain or lose capacity as tasks start and finish. Only the head
        /// is notified; if that slot has not made a token yet, Notify does nothing, and the slot
        /// checks the list itself under the lock anyway.
        /// </summary>
        private void PlanTasks()
        {
            _pendingTasks.Sort((left, right) => CompareAccordingPriority(left, right));

            if (_pendingTasks.Count > 0)
            {
                _pendingTasks[0].Notify();
            }
        }

        private bool IsTaskHasCapacity(ProviderManagerTaskSlot task)
        {
            // Limits apply only when something is already active, so with no active tasks the
            // check passes even if a maximum is 0. For example, with MaxCountTotalTasks 4 and four
            // active tasks, every type is refused.
            if (_activeTasks.Count > 0 && _activeTasks.Count >= _policy.MaxCountTotalTasks)
                return false;

            // Operation types without a case here are bounded only by the total limit.
            switch (task.OperationContext.OperationType)
            {
                case ProviderOperationType.RequestDelta:
                    {
                        int count = _activeTasks.Count(item => item.OperationContext.OperationType == ProviderOperationType.RequestDelta);
                        if (count > 0 && count >= _policy.MaxCountDeltaTasks)
                            return false;
                        break;
                    }

                case ProviderOperationType.UpdateRemoteFileContent:
                    {
                        int count = _activeTasks.Count(item => item.OperationContext.OperationType == ProviderOperationType.UpdateRemoteFileContent);
                        if (count > 0 && count >= _policy.MaxCountUploadTasks)
                            return false;
                        break;
                    }

                // Download and TryCoAuth count against one shared limit, so two active downloads
                // with MaxCountDownloadTasks 2 also hold back a TryCoAuth.
                case ProviderOperationType.Download:
                case ProviderOperationType.TryCoAuth:
                    {
                        int count = _activeTasks.Count(
                            item => item.OperationContext.OperationType == ProviderOperationType.Download ||
                                    item.OperationContext.OperationType == ProviderOperationType.TryCoAuth);
                        if (count > 0 && count >= _policy.MaxCountDownloadTasks)
                            return false;
                        break;
                    }
            }

            return true;
        }

        private bool IsAnyTaskHasCapacity()
        {
            // True when any pending slot could start now, given the current active set.
            return _pendingTasks.Find(task => IsTaskHasCapacity(task)) != null;
        }

        /// <summary>
        /// Orders slots by three keys: slots with capacity come before those without, then the
        /// lower PriorityOrder value comes first, with unlisted types ranked as int.MaxValue, then
        /// the lower Id comes first. Example: with PriorityOrder {RequestDelta: 1, Download: 2} and
        /// both slots having capacity, a delta with Id 7 sorts ahead of a download with Id 5, and
        /// an unlisted type with Id 1 comes after both.
        /// </summary>
        private int CompareAccordingPriority(ProviderManagerTaskSlot left, ProviderManagerTaskSlot right)
        {
            bool leftHasCapacity  = IsTaskHasCapacity(left);
            bool rightHasCapacity = IsTaskHasCapacity(right);

            if (!leftHasCapacity && rightHasCapacity)
                return 1;
            else if (leftHasCapacity && !rightHasCapacity)
                return -1;

            if (_policy.PriorityOrder != null)
            {
                int leftValue  = _policy.PriorityOrder.ContainsKey(left.OperationContext.OperationType) ? _policy.PriorityOrder[left.OperationContext.OperationType] : int.MaxValue;
                int rightValue = _policy.PriorityOrder.ContainsKey(right.OperationContext.OperationType) ? _policy.PriorityOrder[right.OperationContext.OperationType] : int.MaxValue;
                if (leftValue < rightValue)
                    return -1;
                else if (leftValue > rightValue)
                    return 1;
            }

            // Equal capacity and priority fall back to arrival order by Id.
            if (left.Id != right.Id)
                return left.Id < right.Id ? -1 : 1;

            return 0;
        }
    }
}

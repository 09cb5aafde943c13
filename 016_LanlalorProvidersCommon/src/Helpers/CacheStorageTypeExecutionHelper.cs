using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Common.Helpers
{
    /// <summary>
    /// A helper for evaluating whether a particular cache storage type should be run.
    /// </summary>
    /// <remarks>
    /// This is useful for performing some cleanup operations.
    /// </remarks>
    public interface ICacheStorageTypeExecutionHelper
    {
        string StorageType { get; }

        /// <summary>
        /// Wait with a timeout to determine if the cache storage operation should be run.
        /// </summary>
        Task<bool> ShouldRun(TimeSpan timeout, CancellationToken cancellationToken);

        /// <summary>
        /// Advise the Storage Type execution helper that the run is completed.
        /// </summary>
        void RunCompleted(bool wasSuccessful);
    }

    public class CacheStorageTypeExecutionHelper : ICacheStorageTypeExecutionHelper
    {
        /// <summary>
        /// Held from a true ShouldRun until RunCompleted, so concurrent callers wait up to their
        /// timeout and then get false.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        private bool _hasRunSuccessfully = false;
        private bool _isRunning = false;
        public string StorageType { get; }

        public CacheStorageTypeExecutionHelper(string storageType)
        {
            StorageType = storageType;
        }

        public async Task<bool> ShouldRun(
            TimeSpan timeout,
            CancellationToken cancellationToken
        )
        {
            // A cancelled token throws OperationCanceledException rather than returning false.
            if (!await _semaphore.WaitAsync(timeout, cancellationToken))
            {
                return false;
            }

            // Once a run succeeds, every later call returns false. After a failed run, the next
            // caller may run again.
            if (_isRunning || _hasRunSuccessfully)
            {
                _semaphore.Release();
                return false;
            }
            else
            {
                _isRunning = true;
                return true;
            }
        }

        public void RunCompleted(bool wasSuccessful)
        {
            if (!_isRunning)
            {
                // don't run this more than once.
                return;
            }

            _isRunning = false;
            // The _isRunning check above keeps a second call from releasing the semaphore twice.
            _hasRunSuccessfully = wasSuccessful;
            _semaphore.Release();
        }
    }
}

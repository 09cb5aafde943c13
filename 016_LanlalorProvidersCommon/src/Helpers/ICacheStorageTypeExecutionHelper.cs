/*
 * Declares a per-storage-type gate. Callers await ShouldRun with a timeout and cancellation, then
 * report the outcome through RunCompleted.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Common.Helpers
{
    public interface ICacheStorageTypeExecutionHelper
    {
        string StorageType { get; }

        Task<bool> ShouldRun(TimeSpan timeout, CancellationToken cancellationToken);
        void RunCompleted(bool wasSuccessful);
    }
}

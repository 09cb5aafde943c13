/*
 * Uploads a file range by range: each pass of Upload waits on the pause gate, checks for shutdown,
 * reads the next range through the caller's function, books its bytes on the bandwidth limiter and
 * then PUTs it, stopping at the first response that is not a success. SetPause and WaitWhilePaused
 * share the _resumed completion source under _pauseLock, and Shutdown cancels one token that every
 * Upload of this instance watches. ChunkSize is fixed at construction, while the limiter can be
 * swapped at any time.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Models;

namespace Lanlalor.Providers.Types.Streams
{
    /// <summary>
    /// Sends a local file to an upload session in byte ranges (PUT with Content-Range), reading each
    /// range through the caller's read function.
    /// </summary>
    public class FileUploader : IFileUploader
    {
        /// <summary>
        /// Upload sessions accept ranges in multiples of 320 KiB only.
        /// </summary>
        private const int RangeGranularity = 320 * 1024;

        readonly ILogger _logger;
        /// <summary>
        /// Never replaced once cancelled, so after Shutdown every later Upload fails at its first
        /// check.
        /// </summary>
        readonly CancellationTokenSource _shutdownCancellationToken;
        readonly object _pauseLock = new object();
        /// <summary>
        /// Completed while not paused; SetPause swaps in an uncompleted source to pause and
        /// completes it to resume, always under _pauseLock.
        /// </summary>
        TaskCompletionSource _resumed;
        /// <summary>
        /// Starts with a limit of 0, which throttles nothing, until SetBandwidthLimiter supplies a
        /// shared limiter.
        /// </summary>
        StreamBandwidthLimiter _bandwidthLimiter;

        public int ChunkSize { get; }

        public FileUploader(ILogger logger, ResiliencySettings resiliencySettings)
        {
            _logger = logger;
            _shutdownCancellationToken = new();
            _resumed = CreateResumedSource(completed: true);
            // Megabytes to bytes, rounded down to whole 320 KiB ranges and never below one range.
            var chunkSize = resiliencySettings.UploadChunkSizeMb * 1024 * 1024;
            // Example: 1 MB is 1048576 bytes, minus 1048576 % 327680 = 65536 gives 983040, three
            // ranges; 10 MB is exactly 32 ranges and stays 10485760; 0 MB falls back to 327680.
            ChunkSize = Math.Max(RangeGranularity, chunkSize - chunkSize % RangeGranularity);
            _bandwidthLimiter = new StreamBandwidthLimiter(0);
        }

        public void SetBandwidthLimiter(StreamBandwidthLimiter bandwidthLimiter)
        {
            // A null argument keeps the limiter already in use.
            if (bandwidthLimiter != null)
            {
                _bandwidthLimiter = bandwidthLimiter;
            }
        }

        /// <summary>
        /// While paused, running uploads stop before their next range and wait for the resume.
        /// </summary>
        public void SetPause(bool paused)
        {
            lock (_pauseLock)
            {
                // Pausing again keeps the pending source, so every upload already waiting on it is
                // released by a single resume.
                if (paused && _resumed.Task.IsCompleted)
                {
                    _resumed = CreateResumedSource(completed: false);
                }
                else if (!paused)
                {
                    // TrySetResult makes a resume while not paused do nothing.
                    _resumed.TrySetResult();
                }
            }
        }

        /// <summary>
        /// Cancels running uploads; later uploads fail at once.
        /// </summary>
        public void Shutdown()
        {
            _shutdownCancellationToken.Cancel();
        }

        /// <summary>
        /// Returns the response to the last range sent, or the first response that was not a
        /// success, which the caller checks.
        /// </summary>
        public async Task<HttpResponseMessage> Upload(CloudDriveContext cloudDriveContext, HttpClientWrapper httpClient, string remoteId, string url, long totalSize, Func<ulong, uint, LocalReadResponse> readLocalFileFunc, Action<long> progressCallback)
        {
            var cancellationToken = _shutdownCancellationToken.Token;
            long offset = 0;
            HttpResponseMessage response = null;

            _logger.Debug(cloudDriveContext, "Uploading {0} bytes for {1}", nameof(Upload), totalSize, remoteId);

            while (offset < totalSize)
            {
                await WaitWhilePaused(cancellationToken);
                ThrowIfShutdown();

                // Example: totalSize 1000000 with ChunkSize 327680 asks for 327680 three times,
                // then 16960 for the last range.
                var length = (uint)Math.Min(ChunkSize, totalSize - offset);
                var readResponse = readLocalFileFunc((ulong)offset, length);
                // The read may return fewer bytes than asked; offset advances by data.Length, so
                // the next range starts where this one ended.
                var data = GetReadData(readResponse, remoteId, offset);

                // The bytes are booked before the PUT, so the wait for budget happens ahead of
                // sending.
                await _bandwidthLimiter.WaitForBudgetAsync(data.Length, cancellationToken);

                using (var request = new HttpRequestMessage(HttpMethod.Put, url))
                {
                    request.Content = new ByteArrayContent(data);
                    // The range end is inclusive: the first range of the example is sent as bytes
                    // 0-327679/1000000.
                    request.Content.Headers.ContentRange = new ContentRangeHeaderValue(offset, offset + data.Length - 1, totalSize);

                    try
                    {
                        response = await httpClient.SendAsync(HttpTelemetryCategory.FileContentWrite, request, cancellationToken, allowRetry: true);
                    }
                    catch (OperationCanceledException) when (_shutdownCancellationToken.IsCancellationRequested)
                    {
                        throw new ProviderException(ProviderError.ShutdownRequested);
                    }
                }

                if (!response.IsSuccessStatusCode)
                {
                    _logger.Warning(cloudDriveContext, "Upload of range at {0} for {1} failed with {2}", nameof(Upload), offset, remoteId, response.StatusCode);
                    // The failing response goes back to the caller, which checks it; offset and
                    // progress are not advanced.
                    return response;
                }

                offset += data.Length;
                // Reports the total bytes sent so far, not the size of this range.
                progressCallback?.Invoke(offset);
            }

            // Only possible when the loop never ran, that is when totalSize is 0 or less.
            if (response == null)
            {
                // Nothing to send: an empty file has no range to upload.
                throw new ProviderException(ProviderError.InvalidInput, "Upload of an empty file");
            }

            _logger.Debug(cloudDriveContext, "Uploaded {0} bytes for {1}", nameof(Upload), offset, remoteId);
            return response;
        }

        private static byte[] GetReadData(LocalReadResponse readResponse, string remoteId, long offset)
        {
            // A null response makes the switch value null, which falls to the default case and
            // becomes a CriticalError.
            switch (readResponse?.Error)
            {
                case LocalReadError.Success:
                case LocalReadError.EndOfFile:
                    break;
                case LocalReadError.Conflict:
                    throw new ProviderException(ProviderError.LocalUploadConflict, remoteId);
                case LocalReadError.Abort:
                    throw new ProviderException(ProviderError.LocalUploadAborted, remoteId);
                default:
                    throw new ProviderException(ProviderError.CriticalError, $"Local read of {remoteId} at {offset} failed: {readResponse?.Error}");
            }

            // A file that ends before the announced size no longer matches what is being uploaded.
            if (readResponse.Data == null || readResponse.Data.Length == 0)
            {
                throw new ProviderException(ProviderError.LocalUploadConflict, $"Local file {remoteId} ended at {offset}");
            }

            return readResponse.Data;
        }

        private async Task WaitWhilePaused(CancellationToken cancellationToken)
        {
            Task resumed;
            lock (_pauseLock)
            {
                resumed = _resumed.Task;
            }

            try
            {
                // The wait watches the shutdown token, so Shutdown also wakes uploads that are
                // paused.
                await resumed.WaitAsync(cancellationToken);
            }
            catch (OperationCanceledException)
            {
                // The token here is always the shutdown token, so a cancelled wait turns into
                // ShutdownRequested.
                ThrowIfShutdown();
                throw;
            }
        }

        private void ThrowIfShutdown()
        {
            if (_shutdownCancellationToken.IsCancellationRequested)
            {
                throw new ProviderException(ProviderError.ShutdownRequested);
            }
        }

        private static TaskCompletionSource CreateResumedSource(bool completed)
        {
            // Continuations run asynchronously so uploads released by TrySetResult do not resume
            // inline on the thread calling SetPause while it holds _pauseLock.
            var source = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            if (completed)
            {
                source.SetResult();
            }
            return source;
        }
    }
}

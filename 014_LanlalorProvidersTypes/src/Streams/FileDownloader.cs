/*
 * Downloads a file over HTTP into a local path, with resumable retries and throttled reading.
 * Download sends a ranged GET, follows a 302 redirect, and hands the body to ProcessResponse,
 * which copies it through a ThrottledStream into the file and reports progress. When copying
 * fails, ProcessResponse wraps the error with the byte count reached, and Download retries from
 * that offset after an exponential delay. Two cancellation sources are shared by all calls:
 * Shutdown ends one for good, and DisableDownloads and EnableDownloads turn the other off and on;
 * either one stops an in-flight download.
 */
using System;
using System.Buffers;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Models;

namespace Lanlalor.Providers.Types.Streams
{
    /// <summary>
    /// File download object.
    /// </summary>
    public class FileDownloader : IFileDownloader
    {
        readonly ILogger _logger;
        /// <summary>
        /// Cancelled once by Shutdown and never reset, so every later Download call throws at its
        /// start.
        /// </summary>
        readonly CancellationTokenSource _shutdownCancellationToken;
        /// <summary>
        /// Replaced by EnableDownloads after being cancelled, which is why it is not readonly.
        /// </summary>
        CancellationTokenSource _downloadCancellationToken;
        /// <summary>
        /// Shared by every ThrottledStream this instance creates, and replaced only through
        /// SetBandwidthLimiter.
        /// </summary>
        StreamBandwidthLimiter _bandwidthLimiter;
        /// <summary>
        /// Upper bound on loop passes in Download; each failed copy counts as one attempt.
        /// </summary>
        readonly int _downloadRetryCount;

        /// <summary>
        /// Bytes used for the file stream buffer, the size of the rented read buffer and the
        /// spacing of progress reports.
        /// </summary>
        public int ChunkSize { get; }

        /// <summary>
        /// FileDownload constructor.
        /// </summary>
        /// <param name="logger">Logger delegate.</param>
        /// <param name="resiliencySettings">Resiliency Settings.</param>
        public FileDownloader(ILogger logger, ResiliencySettings resiliencySettings)
        {
            _logger = logger;
            _shutdownCancellationToken = new();
            _downloadCancellationToken = new();
            _downloadRetryCount = resiliencySettings.HttpRetryCount;
            // Converts megabytes to bytes, e.g. 4 gives 4 × 1024 × 1024 = 4,194,304.
            ChunkSize = resiliencySettings.DownloadChunkSizeMb * 1024 * 1024;
            _bandwidthLimiter = new StreamBandwidthLimiter(0);
        }

        public void SetBandwidthLimiter(StreamBandwidthLimiter bandwidthLimiter)
        {
            // A null argument is ignored and the current limiter is kept.
            if (bandwidthLimiter != null)
            {
                _bandwidthLimiter = bandwidthLimiter;
            }
        }

        /// <summary>
        /// Cancel active downloads
        /// </summary>
        public void Shutdown()
        {
            // Cancelling both sources stops in-flight downloads, and new ones throw
            // ShutdownRequested.
            _shutdownCancellationToken.Cancel();
            DisableDownloads();
        }

        /// <summary>
        /// Cancel in-progress downloads and disable new
        /// </summary>
        public void DisableDownloads()
        {
            // In-flight downloads see this through their linked token, and Download throws
            // ConnectionFailed once its loop exits.
            _downloadCancellationToken.Cancel();
        }

        /// <summary>
        /// Re-enable new downloads after DisableDownloads() was called
        /// </summary>
        public void EnableDownloads()
        {
            // TryReset fails on a source that has been cancelled, so after DisableDownloads a
            // fresh source is made; a source that was never cancelled is reused.
            if (_downloadCancellationToken?.TryReset() != true)
            {
                _downloadCancellationToken = new CancellationTokenSource();
            }
        }

        /// <summary>
        /// Download an item from a provider
        /// </summary>
        /// <param name="cloudDriveContext">Cloud drive context</param>
        /// <param name="httpClient">Authenticated and ready-to-use HttpClient to use in the request</param>
        /// <param name="url">DownloadUri</param>
        /// <param name="destinationFilePath">Where to save the file</param>
        /// <param name="cTag">cTag -- the cTag at the time of download initiation</param>
        /// <param name="expectedSize">Expected size of the file in bytes, if known</param>
        /// <param name="progressCallback">Callback to call with linear progress</param>
        /// <returns>Error expected from a file download (success/failure)</returns>
        public async Task<ErrorResponse> Download(CloudDriveContext cloudDriveContext, HttpClientWrapper httpClient, string url, string destinationFilePath, string? cTag, long? expectedSize, Action<long>? progressCallback)
        {
            // Rejects null and any path containing a ../ or ..\ segment before the file is
            // touched.
            if (destinationFilePath == null || destinationFilePath.Contains("../") || destinationFilePath.Contains("..\\"))
            {
                throw new ArgumentException("Invalid file path");
            }

            if (_shutdownCancellationToken.IsCancellationRequested)
            {
                throw new DownloadCancelledException("Shutdown requested", ProviderError.ShutdownRequested);
            }

            // Failures are thrown rather than returned, so the value set here is the only result
            // Download ever returns.
            ErrorResponse response = new ErrorResponse() { Error = ProviderError.Success };

            // Per Logger's signature, nameof(Download) fills the caller slot and url is the format
            // argument.
            _logger.Debug(cloudDriveContext, "Downloading starting for {0}", nameof(Download), url);

            // These survive across loop passes: the attempt count, the offset to resume from, the
            // bytes reached, and the last copy task, kept so that its fault can be rethrown after
            // the loop.
            int retryAttempt = 0;
            long initialOffset = 0;
            long totalBytesRead = 0;
            Task downloadResult = null;

            // Create empty file
            var emptyFile = File.Create(destinationFilePath); emptyFile.Close();

            //Stopwatch to measure time
            Stopwatch downloadStopwatch = new Stopwatch();
            downloadStopwatch.Start();

            // Runs until success, the retry limit or either cancellation; only a
            // DownloadFailedException leads to another pass.
            while (retryAttempt < _downloadRetryCount && !_shutdownCancellationToken.IsCancellationRequested && !_downloadCancellationToken.IsCancellationRequested)
            {
                using CancellationTokenSource cancellationToken = CancellationTokenSource.CreateLinkedTokenSource(_shutdownCancellationToken.Token, _downloadCancellationToken.Token);
                try
                {
                    using (HttpRequestMessage requestDownloadMessage = new HttpRequestMessage(HttpMethod.Get, url))
                    {
                        // Ensure that the cTag we have sent matches on the cloud
                        // There is a race here between getting the cTag and requesting the item from the server (possibility that it changes in the meantime)
                        // so this is a header check performed by the provider to ensure we are downloading the correct item
                        if (!string.IsNullOrEmpty(cTag))
                        {
                            _logger.Debug(cloudDriveContext, "Performing header check to ensure cTag {0} matches what we are downloading on {1}", nameof(Download), cTag, url);
                            requestDownloadMessage.Headers.IfMatch.Add(new EntityTagHeaderValue(cTag));
                        }

                        requestDownloadMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));
                        // Asks for an open-ended range from the resume offset, e.g. offset 1048576
                        // asks for bytes=1048576- .
                        requestDownloadMessage.Headers.Range = new RangeHeaderValue(initialOffset, null);

                        // Initial request
                        HttpResponseMessage initialResponse = await httpClient.SendAsync(Enums.HttpTelemetryCategory.FileContentRead, requestDownloadMessage, HttpCompletionOption.ResponseHeadersRead, cancellationToken.Token, allowRetry: true);

                        // Not found, gone and the 412 below are thrown without retry, since the
                        // catch handles only DownloadFailedException.
                        if (initialResponse.StatusCode == HttpStatusCode.NotFound || initialResponse.StatusCode == HttpStatusCode.Gone)
                        {
                            throw new ProviderException(ProviderError.Gone);
                        }

                        // With If-Match set, a 412 means the cloud item no longer carries this
                        // cTag.
                        if (initialResponse.StatusCode == HttpStatusCode.PreconditionFailed)
                        {
                            throw new DownloadOutOfDateException();
                        }

                        HttpResponseMessage redirectedResponse = null;
                        // Only a 302 is followed: a fresh request goes to the Location URL with
                        // the same Accept and Range headers but no If-Match. Any other status ends
                        // the download with NetworkError.
                        if (initialResponse.StatusCode == HttpStatusCode.Found)
                        {
                            using (HttpRequestMessage requestDownloadMessage1 = new HttpRequestMessage(HttpMethod.Get, initialResponse.Headers.Location))
                            {
                                requestDownloadMessage1.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));
                                requestDownloadMessage1.Headers.Range = new RangeHeaderValue(initialOffset, null);

                                // Follow secondary request
                                redirectedResponse = await httpClient.SendAsync(Enums.HttpTelemetryCategory.FileContentRead, requestDownloadMessage1, HttpCompletionOption.ResponseHeadersRead, cancellationToken.Token, allowRetry: true);
                            }
                        }
                        else
                        {
                            _logger.Warning(cloudDriveContext, "There is no redirection for the download {0}", nameof(Download), url);
                            throw new ProviderException(ProviderError.NetworkError, "There is no redirection for the download");
                        }

                        // A 416 at offset zero means there are no bytes to send, so the loop ends
                        // and leaves the empty file created earlier.
                        if (redirectedResponse.StatusCode == HttpStatusCode.RequestedRangeNotSatisfiable && initialOffset == 0)
                        {
                            _logger.Debug(cloudDriveContext, "Download of zero byte file is detected {0}", nameof(Download), url);
                            break;
                        }

                        // Any other non-success code throws HttpRequestException, which this loop
                        // does not retry.
                        redirectedResponse.EnsureSuccessStatusCode();

                        // A 200 instead of a 206 on a resumed request means the whole body is
                        // coming, and writing it at the offset would misplace bytes.
                        if (redirectedResponse.StatusCode == HttpStatusCode.OK && initialOffset > 0)
                        {
                            throw new DownloadRangeInvalidException();
                        }

                        // The first pass truncates the file; later passes keep the bytes already
                        // written, so ProcessResponse can seek to the offset and write from there.
                        FileMode downloadMode = retryAttempt == 0 ? FileMode.Create : FileMode.OpenOrCreate;

                        // Create a file stream optimized for async I/O
                        using (FileStream fileStream = new FileStream(destinationFilePath, downloadMode, FileAccess.Write, FileShare.ReadWrite, ChunkSize, useAsync: true))
                        {
                            // Start the download task
                            Task<long> downloadTask = ProcessResponse(redirectedResponse, fileStream, initialOffset, progressCallback, cancellationToken.Token);
                            // The delay ends only when the linked token is cancelled, so on
                            // cancellation WhenAny returns a cancelled task. Cancelling
                            // delayCancellation afterwards releases the pending delay.
                            using (CancellationTokenSource delayCancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken.Token))
                            {
                                downloadResult = await Task.WhenAny(downloadTask, Task.Delay(int.MaxValue, delayCancellation.Token));
                                delayCancellation.Cancel();
                            }

                            // A faulted copy rethrows its own exception, usually a
                            // DownloadFailedException, which the catch below turns into a retry.
                            if (!downloadResult.IsCanceled)
                            {
                                if (downloadResult.IsFaulted)
                                {
                                    throw downloadResult.Exception.InnerException ?? downloadResult.Exception;
                                }
                                totalBytesRead = downloadTask.Result;
                            }
                            else
                            {
                                // Shutdown takes precedence over DisableDownloads when choosing
                                // the error.
                                throw _shutdownCancellationToken.IsCancellationRequested
                                    ? new DownloadCancelledException("Shutdown requested", ProviderError.ShutdownRequested)
                                    : new DownloadCancelledException("Hanged download canceled", ProviderError.ConnectionFailed);
                            }

                            // Compares the file length, which includes bytes from earlier passes:
                            // too many bytes throws, while too few is only logged.
                            if ((expectedSize != null) && (fileStream.Length > expectedSize))
                            {
                                _logger.Error(cloudDriveContext, "Downloaded {0} bytes but only expected {1} for {2}", nameof(Download), totalBytesRead, expectedSize, url);
                                throw new DownloadSizeNotMatchedException();
                            }

                            if ((expectedSize != null) && (fileStream.Length < expectedSize))
                            {
                                _logger.Warning(cloudDriveContext, "The number of bytes downloaded ({0}) was less than the expected {1} for {2}.", nameof(Download), totalBytesRead, expectedSize, url);
                            }

                            // Success ends the loop.
                            break;
                        }
                    }
                }
                catch (DownloadFailedException downloadException)
                {
                    // Both take the byte count the copy reached, so the next pass resumes there;
                    // e.g. a failure at 3,000,000 bytes resumes with bytes=3000000- .
                    totalBytesRead = downloadException.TotalBytesRead;
                    initialOffset = downloadException.TotalBytesRead;

                    _logger.Warning(cloudDriveContext, "Download failed for {0}, total bytes read = {1}: {2}", nameof(Download), url, totalBytesRead, downloadException.InnerException);
                    retryAttempt++;
                    // With a count of 3, the third failure raises retryAttempt to 3 and stops the
                    // loop here, after three passes in all.
                    if (retryAttempt == _downloadRetryCount)
                    {
                        _logger.Debug(cloudDriveContext, "Reached maximum retry count {0} for url {1}", nameof(Download), _downloadRetryCount, url);
                        break;
                    }
                    // Without a cTag no If-Match is sent, so a resumed range would not be checked
                    // against the version already written; the loop stops instead.
                    if (string.IsNullOrEmpty(cTag))
                    {
                        _logger.Debug(cloudDriveContext, "Skipping retry because cTag is empty for url {0}", nameof(Download), url);
                        break;
                    }
                    // The backoff doubles with each attempt: 2 s after the first failure, 4 s
                    // after the second. A cancellation during the wait throws out of Download
                    // uncaught.
                    await Task.Delay(TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)), cancellationToken.Token);
                }
            }

            // Cancellation is reported even when the loop ended for another reason, and shutdown
            // takes precedence.
            if (_shutdownCancellationToken.IsCancellationRequested)
            {
                throw new DownloadCancelledException("Shutdown requested", ProviderError.ShutdownRequested);
            }

            if (_downloadCancellationToken.IsCancellationRequested)
            {
                throw new DownloadCancelledException("Hanged download canceled", ProviderError.ConnectionFailed);
            }

            // Reached when retries stopped after a failed copy. The task's AggregateException
            // wraps the DownloadFailedException, whose inner exception, the original error, is
            // thrown to the caller.
            if (downloadResult?.IsFaulted ?? false)
            {
                throw downloadResult.Exception.InnerException?.InnerException ?? downloadResult.Exception.InnerException;
            }

            TimeSpan totalDuration = downloadStopwatch.Elapsed;

            // totalBytesRead includes bytes from earlier passes; e.g. 8,000,000 bytes over 4 s
            // gives 2,000,000 bytes/sec.
            int speedInBytes = (int)(totalBytesRead / totalDuration.TotalSeconds);

            _logger.Trace(cloudDriveContext, "Download of {0} [{1} bytes] completed in {2} secs. Effective speed: {3} bytes/sec [limit: {4} bytes/sec]", nameof(Download), url, totalBytesRead, totalDuration.TotalSeconds, speedInBytes, _bandwidthLimiter.MaxBytesPerSecond);
            return response;
        }

        /// <summary>
        /// Copies the body into the file starting at initialOffset and returns the absolute byte
        /// position reached; progress values are absolute positions too.
        /// </summary>
        async Task<long> ProcessResponse(HttpResponseMessage response, FileStream fileStream, long initialOffset, Action<long> progressCallback, CancellationToken cancellationToken)
        {
            using Stream contentStream = await response.Content.ReadAsStreamAsync(cancellationToken);
            ThrottledStream throttledStream = CreateThrottledStream(contentStream);
            long reportThreshold = 0;
            long totalBytesReported = 0;
            // Starts at the offset, so the counts reported and returned include bytes from earlier
            // passes.
            long totalBytesRead = initialOffset;

            // Rent a buffer and read in chunks
            byte[] buffer = ArrayPool<byte>.Shared.Rent(ChunkSize);
            try
            {
                // Places writes right after the bytes kept from earlier passes.
                fileStream.Seek(initialOffset, SeekOrigin.Begin);

                int bytesRead;
                while ((bytesRead = await throttledStream.ReadAsync(buffer, cancellationToken)) != 0)
                {
                    await fileStream.WriteAsync(buffer.AsMemory(0, bytesRead), cancellationToken);
                    totalBytesRead += bytesRead;

                    // A report fires once the count passes the threshold, which then moves up by
                    // ChunkSize. With 4 MiB chunks from offset 0, the first read reports, and the
                    // next report waits until the count passes 4 MiB. On a resume the threshold
                    // still starts at zero, so reads in a row can each report until it catches up.
                    if (totalBytesRead > reportThreshold)
                    {
                        // A null callback means no progress is reported.
                        progressCallback?.Invoke(totalBytesRead);
                        reportThreshold += ChunkSize;
                        totalBytesReported = totalBytesRead;
                    }
                }
                
                if (totalBytesReported != totalBytesRead)
                {
                    // Reporting is used to drive the UI, so reporting 100% should be reliable
                    progressCallback?.Invoke(totalBytesRead);
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation passes through unwrapped, so Download treats it as cancellation
                // rather than a retryable failure.
                throw;
            }
            catch (Exception exception)
            {
                // Carries the byte count reached, so Download can resume from it.
                throw new DownloadFailedException(totalBytesRead, exception);
            }
            finally
            {
                // The pooled buffer is returned on every path, including cancellation.
                ArrayPool<byte>.Shared.Return(buffer);
            }
            return totalBytesRead;
        }

        ThrottledStream CreateThrottledStream(Stream parentStream)
        {
            // Each response gets its own stream wrapper, and all wrappers share the current
            // limiter.
            return new ThrottledStream(parentStream, _bandwidthLimiter);
        }
    }
}

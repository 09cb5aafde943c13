using System;

namespace Lanlalor.Providers.Types.Models
{
    /// <summary>
    /// Retry, timeout, chunking and concurrency settings shared by the HTTP pipeline and the
    /// transfer streams. Filled once from Config by Initialise.
    /// </summary>
    public class ResiliencySettings
    {
        public int HttpRetryCount { get; private set; }
        public TimeSpan MinRetryDuration { get; private set; }
        public TimeSpan MaxRetryDuration { get; private set; }
        public int DownloadChunkSizeMb { get; private set; }
        public int UploadChunkSizeMb { get; private set; }
        public TimeSpan HttpTimeout { get; private set; }
        /// <summary>
        /// -1 switches the request scheduler off.
        /// </summary>
        public int APIMaxConcurrency { get; private set; }
        public TimeSpan APIConcurrencyDelay { get; private set; }

        public void Initialise(int httpRetryCount, TimeSpan minRetryDuration, TimeSpan maxRetryDuration,
            int downloadChunkSizeMb, int uploadChunkSizeMb, TimeSpan httpTimeout,
            int apiMaxConcurrency, TimeSpan apiConcurrencyDelay)
        {
            HttpRetryCount = httpRetryCount;
            MinRetryDuration = minRetryDuration;
            MaxRetryDuration = maxRetryDuration;
            DownloadChunkSizeMb = downloadChunkSizeMb;
            UploadChunkSizeMb = uploadChunkSizeMb;
            HttpTimeout = httpTimeout;
            APIMaxConcurrency = apiMaxConcurrency;
            APIConcurrencyDelay = apiConcurrencyDelay;
        }
    }
}

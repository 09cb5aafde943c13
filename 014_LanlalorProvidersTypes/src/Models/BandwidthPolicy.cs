namespace Lanlalor.Providers.Types.Models
{
    /// <summary>
    /// Transfer limits of a provider session; speeds are in kilobytes per second, 0 means no limit.
    /// </summary>
    public class BandwidthPolicy
    {
        public int MaximumConcurrentUploads { get; set; }
        public int MaximumConcurrentDownloads { get; set; }
        public long MaximumUploadSpeedKilobytesPerSecond { get; set; }
        public long MaximumDownloadSpeedKilobytesPerSecond { get; set; }
    }
}

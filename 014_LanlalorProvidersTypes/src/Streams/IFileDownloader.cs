/*
 * Contract for downloading a URL to a local file in chunks. Download takes a tag and an optional
 * expected size, reports progress through a callback in bytes, and returns an ErrorResponse; the
 * remaining members control bandwidth, enabling and shutdown.
 */
using System;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Types.Streams
{
    public interface IFileDownloader
    {
        int ChunkSize { get; }
        void SetBandwidthLimiter(StreamBandwidthLimiter bandwidthLimiter);
        void Shutdown();
        void DisableDownloads();
        void EnableDownloads();
        Task<ErrorResponse> Download(CloudDriveContext cloudDriveContext, HttpClientWrapper httpClient, string url, string destinationFilePath, string cTag, long? expectedSize, Action<long> progressCallback);
    }
}

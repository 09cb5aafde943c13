/*
 * Contract for uploading data of a known total size to a URL. Upload pulls local data through
 * readLocalFileFunc by offset and length, reports bytes through progressCallback, and returns the
 * HTTP response; pausing, bandwidth and shutdown are set separately.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Types.Streams
{
    public interface IFileUploader
    {
        int ChunkSize { get; }
        void SetPause(bool paused);
        Task<HttpResponseMessage> Upload(CloudDriveContext cloudDriveContext, HttpClientWrapper httpClient, string remoteId, string url, long totalSize, Func<ulong, uint, LocalReadResponse> readLocalFileFunc, Action<long> progressCallback);
        void SetBandwidthLimiter(StreamBandwidthLimiter bandwidthLimiter);
        void Shutdown();
    }
}

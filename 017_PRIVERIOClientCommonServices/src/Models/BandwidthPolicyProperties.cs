/*
 * Four integer bandwidth limits: concurrent upload and download counts, and upload and download
 * speeds.
 */
namespace PRIVERIO.Client.CommonServices.Models;

public class BandwidthPolicyProperties
{
    public int MaximumConcurrentUploads { get; set; }
    public int MaximumConcurrentDownloads { get; set; }
    public int MaximumUploadSpeed { get; set; }
    public int MaximumDownloadSpeed { get; set; }
}

/*
 * Carries transfer progress for one remote item: bytes done and bytes total for a download or an
 * upload. The constructor stores every value exactly as given and only logs a warning when done
 * exceeds total. Log may be null, in which case nothing is logged.
 */
namespace Lanlalor.Providers.Types.Events
{
    public class ProviderProgressEventArgs
    {
        public CloudDriveContext CloudDriveContext { get; private set; }
        public string RemoteId { get; private set; }
        public ProcessType ProcessType { get; private set; }
        public long BytesDone { get; private set; }
        public long BytesTotal { get; private set; }

        public ProviderProgressEventArgs(CloudDriveContext cloudDriveContext, string remoteId, ProcessType processType, long bytesDone, long bytesTotal, ILogger Log)
        {
            this.CloudDriveContext = cloudDriveContext;
            this.RemoteId = remoteId;
            this.ProcessType = processType;
            this.BytesDone = bytesDone;
            this.BytesTotal = bytesTotal;
            // Example: 120 done of 100 total keeps both numbers and logs a warning; no clamping
            // takes place.
            if (bytesDone > bytesTotal)
            {
                Log?.Warning(cloudDriveContext, "More data for {0} on {1} has been processed with {2}/{3}", args: new object[] { remoteId, processType, BytesDone, bytesTotal });
            }
        }
    }
}

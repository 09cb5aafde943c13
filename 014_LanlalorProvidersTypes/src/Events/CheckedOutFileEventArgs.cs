/*
 * Event data for a checked-out file. A handler calls Confirm to set Confirmed, which starts false
 * and, with its private setter, can never be reset.
 */
namespace Lanlalor.Providers.Types.Events
{
    public class CheckedOutFileEventArgs
    {
        public CloudDriveContext CloudDriveContext { get; }

        public string RemoteId { get; }

        public bool Confirmed { get; private set; }

        public CheckedOutFileEventArgs(CloudDriveContext cloudDriveContext, string remoteId)
        {
            this.CloudDriveContext = cloudDriveContext;
            this.RemoteId = remoteId;
        }

        public void Confirm()
        {
            Confirmed = true;
        }
    }
}

/*
 * Event data pairing a drive context with a provider status; both are fixed at construction
 * because the setters are private.
 */
namespace Lanlalor.Providers.Types.Events
{
    public class ProviderStatusEventArgs
    {
        public CloudDriveContext CloudDriveContext { get; private set; }
        public ProviderStatus Status { get; private set; }

        public ProviderStatusEventArgs(CloudDriveContext cloudDriveContext, ProviderStatus status)
        {
            this.CloudDriveContext = cloudDriveContext;
            this.Status = status;
        }
    }
}

/*
 * Represents one scheduled provider operation and the wake-up signal its waiter sleeps on. The
 * shutdown token is taken from the provider for the drive context once, at construction.
 * CreateNewNotificationToken must run before NotificationToken is read, since the source starts
 * null; Notify cancels the current source and does nothing before one exists.
 */
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Types;


namespace Lanlalor.Priverio.Providers
{
    public class ProviderManagerTaskSlot
    {
        private CancellationTokenSource _notificationTokenSource = null;


        public ulong                 Id                { get; }
        public CloudDriveContext     DriveContext      { get; }
        public ProviderOperationContext OperationContext  { get; }
        public IProvider             Provider          { get; }
        public CancellationToken     ShutdownToken     { get; }
        public CancellationToken NotificationToken { get { return _notificationTokenSource.Token; } }

        public ProviderManagerTaskSlot(ulong id, CloudDriveContext driveContext, ProviderOperationContext operationContext, IProvider provider)
        {
            Id               = id;
            DriveContext     = driveContext;
            OperationContext = operationContext;
            Provider         = provider;
            ShutdownToken    = Provider.GetShutdownCancellationToken(DriveContext);
        }

        /// <summary>
        /// Cancelling the old source first wakes anything still waiting on it before it is
        /// replaced.
        /// </summary>
        public void CreateNewNotificationToken()
        {
            Notify();

            _notificationTokenSource = new CancellationTokenSource();
        }

        public void Notify()
        {
            _notificationTokenSource?.Cancel();
        }
    }
}

/*
 * Holds one notification URL string as event data, set once through the constructor.
 */
namespace PRIVERIO.Client.CommonServices.CustomEventArgs
{
    public class PriverioPushNotificationStartReceivedEventArgs
    {
        public PriverioPushNotificationStartReceivedEventArgs(string url) => NotificationUrl = url;
        public string NotificationUrl { get; private set; }
    }
}

using System;

namespace PRIVERIO.Client.CommonServices.CustomEventArgs
{
    /// <summary>
    /// Contains params for when the push notification is received.
    /// This is a custom args class so we can handle the IC Notify and WNS notifications in the same way.
    /// </summary>
    public class PriverioPushNotificationReceivedEventArgs :  EventArgs
    {
        /// <summary>
        /// Holds the raw bytes as received and does no decoding or validation.
        /// </summary>
        public PriverioPushNotificationReceivedEventArgs(byte[] payload) => Payload = payload;
        public byte[] Payload { get; private set; }
    }
}

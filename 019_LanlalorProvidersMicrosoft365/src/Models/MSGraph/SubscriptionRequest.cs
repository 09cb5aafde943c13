using System;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// Body of POST v1.0/subscriptions.
    /// </summary>
    public class SubscriptionRequest
    {
        public string ChangeType { get; set; }

        public string NotificationUrl { get; set; }

        public string Resource { get; set; }

        public DateTimeOffset ExpirationDateTime { get; set; }

        public string ClientState { get; set; }
    }
}

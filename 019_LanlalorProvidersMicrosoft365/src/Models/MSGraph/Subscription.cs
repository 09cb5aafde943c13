using System;

namespace Lanlalor.Providers.Microsoft365.Models.MSGraph
{
    /// <summary>
    /// A Graph change-notification subscription - https://learn.microsoft.com/en-us/graph/api/resources/subscription?view=graph-rest-1.0
    /// </summary>
    public class Subscription
    {
        public string Id { get; set; }

        public string Resource { get; set; }

        public string ChangeType { get; set; }

        public string ClientState { get; set; }

        public string NotificationUrl { get; set; }

        public DateTimeOffset ExpirationDateTime { get; set; }
    }
}

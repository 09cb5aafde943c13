using System;

namespace PRIVERIO.Client.Notification.Options
{
    /// <summary>
    /// Configuration options for the NotificationChannelHandler class.
    /// Controls subscription lifecycle, health monitoring, timeout behavior,
    /// and failure handling to maintain reliable communication channels.
    /// </summary>
    public class NotificationChannelHandlerOptions
    {
        /// <summary>
        /// Gets or sets the interval to check if subscription is about to expire.
        /// Used to trigger subscription renewal before expiration.
        /// </summary>
        public TimeSpan SubscriptionExpiryCheckInterval { get; set; }
        
        /// <summary>
        /// Gets or sets the subscription timeout interval.
        /// The duration requested for each subscription/renewal.
        /// No need to go very long as we renew early and can re-subscribe
        /// should that begin to fail, but go quite a bit longer to pad early
        /// loss-recognition, as early renewal will mean many of those will go un-needed.
        /// </summary>
        public TimeSpan IdealSubscriptionTimeoutInterval { get; set; }
        
        /// <summary>
        /// Gets or sets the confirmation timeout interval.
        /// How long to wait to get a response-by-event to a subscribing, failing it if that takes
        /// too long (theoretically a service malfunction.)
        /// </summary>
        public TimeSpan ConfirmationTimeoutInterval { get; set; }
        
        /// <summary>
        /// Gets or sets the health check interval.
        /// How often to check if the WNS channel is at risk of expiring due to inactivity.
        /// </summary>
        public TimeSpan HealthCheckInterval { get; set; }
        
        /// <summary>
        /// Gets or sets the authentication failure retry delay.
        /// How long to wait after WNS authentication fails before retrying.
        /// </summary>
        public TimeSpan AuthenticationFailureRetryDelay { get; set; }
    }
}

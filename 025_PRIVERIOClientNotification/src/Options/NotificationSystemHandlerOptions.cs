using System;

namespace PRIVERIO.Client.Notification.Options
{
    /// <summary>
    /// Configuration options for the NotificationSystemHandler class.
    /// Controls system-level notification and channel management behavior
    /// including retry delays and URL registration timeouts.
    /// </summary>
    public class NotificationSystemHandlerOptions
    {
        /// <summary>
        /// Gets or sets the retry delay interval. How long to wait after some error before attempting
        /// inner retry of some failing operation, i.e., channel URL re-registration. Or if notification channel registration is
        /// failing by outer reattempts into the notification system, how long to wait between each reattempt.
        /// </summary>
        public TimeSpan RetryDelayInterval { get; set; }

        /// <summary>
        /// Gets or sets the channel url timeout interval. If channel registration is failing in the first place, we want
        /// to continue trying without giving up, but at a reduced frequency if everything fails occasionally. But we do not want
        /// to burn up any re-registration attempts during the first one minute, i.e., if a just booted up machine really does need to
        /// wait for a bit to get its connectivity going before the channel URL can be requested. Or, really, to even get
        /// its WNS NotifyClient running service booted up.
        /// </summary>
        public TimeSpan ChannelUrlTimeoutInterval { get; set; }
    }
}

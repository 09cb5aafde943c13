using System;

namespace PRIVERIO.Client.Notification.Options
{
    /// <summary>
    /// Configuration options for the CloudResourceHandler class.
    /// Controls retry timing and synchronization behavior for cloud resource operations.
    /// </summary>
    public class CloudResourceHandlerOptions
    {
        /// <summary>
        /// Gets or sets the retry delay interval. How long to wait after some error before
        /// initiating an inner synchronization retry (while still online) or giving up and shifting the
        /// endpoint to offline mode after several retry attempts.
        /// </summary>
        public TimeSpan RetryDelayInterval { get; set; }
    }
}

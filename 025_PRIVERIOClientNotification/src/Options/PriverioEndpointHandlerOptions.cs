using System;

namespace PRIVERIO.Client.Notification.Options
{
    /// <summary>
    /// Configuration options for the PriverioEndpointHandler class.
    /// Controls timing and behavior of endpoint-level notification and synchronization
    /// coordination across one or more subscription donor PRIVERIO endpoints.
    /// </summary>
    public class PriverioEndpointHandlerOptions
    {
        /// <summary>
        /// Gets or sets the maximum time to remain in offline mode before switching back to online mode.
        /// Used when the WNS channel is available but cloud resource subscriptions are offline.
        /// This interval controls how often to check subscription status when WNS is healthy.
        /// </summary>
        public TimeSpan MaximumOfflineWithoutDeltaInterval { get; set; }
    }
}

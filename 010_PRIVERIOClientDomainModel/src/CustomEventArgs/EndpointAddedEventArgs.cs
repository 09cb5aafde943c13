/*
 * Carries an added endpoint and its settings, all of which must be set at initialization: the
 * notification hub URL, three startup periods, the tenancy and application IDs, and whether
 * subscriptions are enabled.
 */
using PRIVERIO.Client.DomainModel.Interfaces;

namespace PRIVERIO.Client.DomainModel.CustomEventArgs
{
    using System;

    public class EndpointAddedEventArgs : EventArgs
    {
        public required IEndpoint Endpoint { get; init; }
        public required string NotificationEventHubUrl { get; init; }
        public required TimeSpan StartupActiveDeltaPeriod { get; init; }
        public required TimeSpan StartupFallbackDeltaPeriod { get; init; }
        public required TimeSpan StartupNotificationPeriod { get; init; }
        public required Guid TenancyId { get; init; }
        public required Guid ApplicationId { get; init; }
        public required bool SubscriptionsEnabled { get; init;  }
    }
}

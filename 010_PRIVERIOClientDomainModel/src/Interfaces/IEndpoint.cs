using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.CommonServices.Models;
using System;
using System.Threading.Tasks;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    /// <summary>
    /// A storage endpoint that can subscribe to cloud change notifications and request deltas.
    /// </summary>
    public interface IEndpoint
    {
        string Id { get; }
        PriverioDriveType DriveType { get; }

        /// <summary>
        /// For cloud endpoints, this will contain the cloudResourceId returned when the endpoint was created
        /// We need for PRIVERIO to save this in the database so we have it on"startup". It then is potentially sent to UI host when
        /// it re-connects, so it maps the endpoint as a cloud endpoint
        /// </summary>
        string CloudResourceId { get; }
        /// <summary>
        /// Says whether the endpoint supports subscriptions, so callers can check it before calling
        /// Subscribe.
        /// </summary>
        SubscriptionCapability SubscriptionCapability { get; }
        /// <summary>
        /// Changes to this value are signalled through ActiveStateChanged.
        /// </summary>
        bool IsActive { get; }
        /// <summary>
        /// Try to subscribe for cloud notifications (if supported) for a duration of the given period.
        /// The supported duration range may be [7; 60]. In case of lower and/or upper bound violations,
        /// the function will return a failed subscription result.
        /// The subscription URL must have an https scheme.
        /// If a Failed result is returned, the subscription will have already been retried 
        /// before returning.
        /// </summary>
        /// <param name="webHookUrl">A valid https URL</param>
        /// <param name="duration">Indicates the duration the subscription should last for</param>
        /// <param name="clientData">Stringified JSON that will be returned when a change occurs</param>
        /// <returns>A task that will return a result containing the success state of the call. Success will indicate the absolute
        /// expiration time of the subscription</returns>
        Task<CloudSubscriptionResult> Subscribe(string webHookUrl, TimeSpan duration, string clientData);
        /// <summary>
        /// Try to unsubscribe to cloud notifications
        /// </summary>
        /// <param name="subscriptionId">The ID of the subscription previously returned by a successful <see cref="Subscribe"/></param>
        /// <returns>A task that will return when the subscription has been removed</returns>
        Task<bool> Unsubscribe(string subscriptionId);

        /// <summary>
        /// Forced asks for a delta outside the normal period.
        /// </summary>
        Task RequestDelta(bool forced);
        /// <summary>
        /// Overrides the delta period until UnsetDeltaPeriodOverride restores the default.
        /// </summary>
        Task SetDeltaPeriodOverride(TimeSpan value);
        Task UnsetDeltaPeriodOverride();

        event EventHandler ActiveStateChanged;
    }
}

using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.DomainModel.Interfaces;

namespace PRIVERIO.Client.Notification.Interfaces;

/// <summary>
/// Notification service instance shall be instantiated once per application, since it maintains the state of
/// all the notification handlers. After creating, the instance shall be disposed when a graceful process termination
/// or application shutdown occurs.
/// </summary>
public interface IPriverioNotificationService
{
    /// <summary>
    /// The notification functionality requires user login and a valid WELTERIA Notify App Id.
    /// This method shall be called when the WELTERIA Notify App Id is obtained.
    /// The notification functionality will then automatically handle the subscriptions of the
    /// configured notification handler items. Both the login state and the notification service
    /// instance state shall be monitored by the application. When calling this method,
    /// we expect also login claim to be updated but it is not mandatory. This means that the
    /// instance used for obtaining the WELTERIA Notify App Id may either have been created already 
    /// or be created using the current login claim.
    /// </summary>
    /// <param name="welteRiaNotifyAppId">WELTERIA Notify App Id, which was obtained for the logged in user.</param>
    void EnableNotifications(string welteRiaNotifyAppId);

    /// <summary>
    /// Disable notification subscription functionality.
    /// Notification functionality shall be disabled every
    /// time the WELTERIA Notify App Id is not valid anymore, e.g.
    /// when a user is logged out or authentication token is obsolete.
    /// </summary>
    void DisableNotifications();

    /// <summary>
    /// Add notification item, i.e. PRIVERIO endpoint which is collecting changes from
    /// certain Cloud resource.
    /// </summary>
    /// <param name="endpoint">PRIVERIO endpoint</param>
    /// <param name="webhookUrl">
    /// WELTERIA Notify Webhook Url - this is the URL which Microsoft Graph will use to report notifications.
    /// The URL used by PRIVERIO coupler must be same as is configured for the WELTERIA Notify App Id
    /// </param>
    /// <param name="startupActiveDeltaPeriod">Initial active delta period at startup. Possibly overridden by received value from notification.</param>
    /// <param name="startupFallbackDeltaPeriod">Initial fallback delta period overridden at startup. Possibly overridden by received value from notification.</param>
    /// <param name="startupNotificationPeriod">Initial notification period at startup. Possibly overridden by received value from notification.</param>
    /// <param name="tenancyId">Tenancy identifier.</param>
    /// <param name="applicationId">Application identifier.</param>
    void AddEndpointItem(IEndpoint endpoint, string webhookUrl, TimeSpan startupActiveDeltaPeriod, TimeSpan startupFallbackDeltaPeriod,
        TimeSpan startupNotificationPeriod, Guid tenancyId, Guid applicationId);
}

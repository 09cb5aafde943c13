using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.Notification.Handlers;
using PRIVERIO.Client.Notification.Interfaces;
using PRIVERIO.Client.Notification.Options;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.Notification.Factories;

/// <summary>
/// Creates the notification handlers with the arguments passed straight through; it keeps no state,
/// so each call returns a new instance.
/// </summary>
public class HandlerFactory : IHandlerFactory
{
    
    /// <summary>
    /// Create new cloud resource handler.
    /// </summary>
    /// <param name="logger">Logger instance.</param>
    /// <param name="cloudResourceId">Cloud resource identifier</param>
    /// <param name="notificationChannelHandler">Dependant handler instance</param>
    /// <param name="options">Cloud resource handler options</param>
    /// <returns>Cloud resource handler instance</returns>
    public ICloudResourceHandler CreateCloudResourceHandler(ILog logger, string cloudResourceId, INotificationChannelHandler notificationChannelHandler, CloudResourceHandlerOptions options)
    {
        // The channel handler is passed in so the cloud resource handler can drive it; the factory
        // does not keep it.
        return new CloudResourceHandler(logger, cloudResourceId, notificationChannelHandler, options);
    }

    /// <summary>
    /// Create new notification channel handler.
    /// </summary>
    /// <param name="logger">Logger instance.</param>
    /// <param name="cloudResourceId">Cloud resource identifier</param>
    /// <param name="hookUrl">URL for recipient</param>
    /// <param name="tenancyId">Tenancy identifier</param>
    /// <param name="applicationId">Application Identifier</param>
    /// <param name="bifrostApiService">Bifrost API service instance</param>
    /// <param name="options">Notification channel handler options</param>
    /// <returns>Notification channel handler instance</returns>
    public INotificationChannelHandler CreateNotificationChannelHandler(ILog logger, string cloudResourceId, string hookUrl, Guid tenancyId, Guid applicationId, IBifrostApiService bifrostApiService, NotificationChannelHandlerOptions options)
    {
        return new NotificationChannelHandler(logger, cloudResourceId, hookUrl, tenancyId, applicationId, bifrostApiService, options);
    }

    /// <summary>
    /// Create new PRIVERIO endpoint handler.
    /// </summary>
    /// <param name="logger">Logger instance.</param>
    /// <param name="endpointId">Endpoint identifier</param>
    /// <param name="cloudResourceId">Cloud resource identifier</param>
    /// <param name="startupActiveDeltaPeriod">Initial active delta period at startup. Possibly overridden by received value from notification.</param>
    /// <param name="startupFallbackDeltaPeriod">Initial fallback delta period overridden at startup. Possibly overridden by received value from notification.</param>
    /// <param name="startupNotificationPeriod">Initial notification period at startup. Possibly overridden by received value from notification.</param>
    /// <param name="options">PRIVERIO endpoint handler options</param>
    /// <returns>PRIVERIO endpoint handler instance</returns>
    public IPriverioEndpointHandler CreatePriverioEndpointHandler(ILog logger, string endpointId, string cloudResourceId, TimeSpan startupActiveDeltaPeriod, TimeSpan startupFallbackDeltaPeriod, TimeSpan startupNotificationPeriod, PriverioEndpointHandlerOptions options)
    {
        return new PriverioEndpointHandler(logger, endpointId, cloudResourceId, startupActiveDeltaPeriod, startupFallbackDeltaPeriod, startupNotificationPeriod, options);
    }

    /// <summary>
    /// Create new notification system handler
    /// </summary>
    /// <param name="logger">Logger instance.</param>
    /// <param name="notifyApiService">Notify API service for notifications</param>
    /// <param name="options">Notification system handler options</param>
    /// <returns>Notification system handler instance</returns>
    public INotificationSystemHandler CreateNotificationSystemHandler(ILog logger, INotifyApiService notifyApiService, NotificationSystemHandlerOptions options)
    {
        // The interface asks for a single system handler; this factory does not enforce that, so
        // callers must create it only once.
        return new NotificationSystemHandler(logger, notifyApiService, options);
    }
}

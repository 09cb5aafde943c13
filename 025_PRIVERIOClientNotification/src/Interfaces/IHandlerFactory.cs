/*
 * Builds the four notification handlers and hands them back as interfaces. Each method takes a
 * logger, the identifiers of one handler kind and that kind's options. Only the channel handler
 * receives the webhook URL, the tenancy and application ids and the API service. The system
 * handler receives the notify service.
 */
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.Notification.Options;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.Notification.Interfaces;

public interface IHandlerFactory
{
    ICloudResourceHandler CreateCloudResourceHandler(ILog logger,
        string cloudResourceId,
        INotificationChannelHandler notificationChannelHandler,
        CloudResourceHandlerOptions options);

    /// <summary>
    /// webhookUrl must match the URL configured for the WELTERIA Notify App Id.
    /// </summary>
    INotificationChannelHandler CreateNotificationChannelHandler(ILog logger,
        string cloudResourceId,
        string webhookUrl,
        Guid tenancyId,
        Guid applicationId,
        IBifrostApiService bifrostApiService,
        NotificationChannelHandlerOptions options);

    IPriverioEndpointHandler CreatePriverioEndpointHandler(ILog logger,
        string endpointId,
        string cloudResourceId,
        TimeSpan startupActiveDeltaPeriod,
        TimeSpan startupFallbackDeltaPeriod,
        TimeSpan startupNotificationPeriod,
        PriverioEndpointHandlerOptions options);

    INotificationSystemHandler CreateNotificationSystemHandler(ILog logger,
        INotifyApiService notifyApiService,
        NotificationSystemHandlerOptions options);
}

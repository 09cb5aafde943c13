/*
 * Holds the app GUID used to create the WNS channel; it defaults to Guid.Empty.
 */
namespace PRIVERIO.Client.NotificationProcess.Options;

public class WnsClientNotificationServiceOptions
{
    public Guid WELTERIANotifyAppId { get; set; } = Guid.Empty;
}

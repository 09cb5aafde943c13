/*
 * Event data naming a cloud resource and its fallback delta period.
 */
namespace PRIVERIO.Client.Notification.CustomEventArgs;

public class ChannelRegisteredEvent
{
    public required string CloudResourceId { get; init; }

    public required uint FallbackDeltaPeriod { get; init; }
}

/*
 * Notify message types; DeserialiseNotifyMessage parses these member names from the JSON 'type'
 * property.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum NotifyPayloadTypeEnum
    {
        Unknown,
        DriveItemChangedEvent, 
        ChannelRegisteredEvent,
        ResourceUnregisteredEvent
    }
}

/*
 * Triggers that move a telemetry service between TelemetryServiceState values.
 */
namespace PRIVERIO.Client.DomainModel.Enums
{
    public enum TelemetryServiceStateTrigger
    {
        Start,
        Stop,
        TemporaryErrorOccurred,
        PersistentErrorOccurred,
        SystemOffline,
        SystemOnline,
        Retry
    }
}

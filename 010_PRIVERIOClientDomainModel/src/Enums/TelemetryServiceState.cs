/*
 * States of a telemetry service, with three sub-states of Active.
 */
namespace PRIVERIO.Client.DomainModel.Enums
{
    public enum TelemetryServiceState
    {
        Idle,
        Active,
        Active_InProgress,
        Active_Offline,
        Active_TemporaryError,
        PersistentError
    }
}

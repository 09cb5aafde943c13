/*
 * Client-facing contract: operation-level and notification events, starting and stopping polling,
 * and switching the operational-level override on or off.
 */
namespace PRIVERIO.Client.OperationalStatus.Interfaces;

public interface IOperationStatusService
{
    event EventHandler OperationLevelSuspend;
    event EventHandler OperationLevelNormal;
    event EventHandler HasNotificationsDisabled;
    event EventHandler HasNotificationsEnabled;
    Task StartAsync(Guid tenancyId, Guid applicationId);
    void Stop();
    void EnableOperationalLevelOverride();
    void DisableOperationalLevelOverride();
}

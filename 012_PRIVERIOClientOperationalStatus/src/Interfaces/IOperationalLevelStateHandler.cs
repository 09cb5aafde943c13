/*
 * Events for operation-level changes, plus switching the override that blocks suspension.
 */
namespace PRIVERIO.Client.OperationalStatus.Interfaces;

public interface IOperationalLevelStateHandler
{
    event EventHandler OperationLevelSuspend;
    event EventHandler OperationLevelNormal;
    void EnableOverride();
    void DisableOverride();
}

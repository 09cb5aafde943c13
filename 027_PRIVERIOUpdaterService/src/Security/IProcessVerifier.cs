/*
 * Contract that answers, for a given process id, whether that process is allowed.
 */
namespace PRIVERIO.Updater.Service.Security;

public interface IProcessVerifier
{
    bool IsAllowed(int processId);
}

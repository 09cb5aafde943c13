/*
 * Value record holding a process's id, name, session id and executable path.
 */
namespace PRIVERIO.Updater.Service.Models
{
    public sealed record ProcessSnapshot(
    int ProcessId,
    string ProcessName,
    int SessionId,
    string ExecutablePath
    );
}

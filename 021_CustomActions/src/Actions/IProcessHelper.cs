/*
 * Declares lookup of processes by name and termination of a given process.
 */
namespace CustomActions.Actions;

public interface IProcessHelper
{
    IEnumerable<IProcess> GetProcessesByName(string name);
    void Kill(IProcess process);
}

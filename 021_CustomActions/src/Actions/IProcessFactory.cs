/*
 * Declares a factory that builds a process from an executable name and an argument string.
 */
namespace CustomActions.Actions;

public interface IProcessFactory
{
    IProcess CreateProcess(string fileName, string arguments);
}

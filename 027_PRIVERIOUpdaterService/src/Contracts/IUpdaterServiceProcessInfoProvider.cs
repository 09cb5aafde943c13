/*
 * Contract with a single argument-free method that returns the current executable path as a
 * string.
 */
namespace PRIVERIO.Updater.Service.Contracts;

public interface IUpdaterServiceProcessInfoProvider
{
    string GetCurrentExecutablePath();
}

/*
 * Contract that synchronously dispatches one command request and returns a command result.
 */
namespace PRIVERIO.Updater.Service.Security;

public interface ICommandDispatcher
{
    CommandResult Dispatch(CommandRequest request);
}

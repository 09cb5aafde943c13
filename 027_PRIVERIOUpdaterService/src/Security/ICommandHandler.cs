/*
 * Contract for a single command handler that exposes its command name and a synchronous Handle
 * method.
 */
namespace PRIVERIO.Updater.Service.Security;

public interface ICommandHandler
{
    string CommandName { get; }
    CommandResult Handle(CommandRequest request);
}

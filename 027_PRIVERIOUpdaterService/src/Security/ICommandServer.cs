/*
 * Contract that starts a command server asynchronously under a cancellation token.
 */
namespace PRIVERIO.Updater.Service.Security;

public interface ICommandServer
{
    Task StartAsync(CancellationToken cancellationToken);
}

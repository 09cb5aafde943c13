using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Updater.Service.Security;

/// <summary>
/// Consumes the request's nonce before anything runs, so a replayed request is refused even when
/// its command is valid, then hands the request to the handler registered under its name.
/// </summary>
public sealed class CommandDispatcher : ICommandDispatcher
{
    private readonly IReadOnlyList<ICommandHandler> _handlers;
    private readonly INonceStore _nonceStore;
    private readonly ILog _log;

    public CommandDispatcher(IEnumerable<ICommandHandler> handlers, INonceStore nonceStore, ILog log)
    {
        _handlers = handlers.ToList();
        _nonceStore = nonceStore;
        _log = log;
    }

    public CommandResult Dispatch(CommandRequest request)
    {
        if (request is null || string.IsNullOrWhiteSpace(request.Command))
        {
            return CommandResult.Fail("Command is missing.");
        }

        if (!_nonceStore.TryConsume(request.Nonce, request.IssuedAt))
        {
            _log.WriteWarning($"Command '{request.Command}' refused: nonce reused or outside the replay window.");
            return CommandResult.Fail("Nonce was already used or is outside the replay window.");
        }

        var handler = _handlers.FirstOrDefault(h => string.Equals(h.CommandName, request.Command, StringComparison.Ordinal));
        if (handler is null)
        {
            return CommandResult.Fail($"Unknown command '{request.Command}'.");
        }

        _log.WriteInfo($"Dispatching command '{request.Command}'.");
        return handler.Handle(request);
    }
}

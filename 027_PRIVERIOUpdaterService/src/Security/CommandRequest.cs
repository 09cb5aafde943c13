namespace PRIVERIO.Updater.Service.Security;

/// <summary>
/// One command read from the command pipe. Nonce and IssuedAt feed the replay check; Version is
/// the target of SetActiveVersion and is not used by the other commands.
/// </summary>
public sealed record CommandRequest(
    string Command,
    string Nonce,
    DateTimeOffset IssuedAt,
    string? Version = null);

namespace PRIVERIO.Updater.Service.Security;

/// <summary>
/// Reply written back to the command pipe; Message carries the reason on failure.
/// </summary>
public sealed record CommandResult(bool Success, string Message)
{
    public static CommandResult Ok(string message) => new(true, message);

    public static CommandResult Fail(string message) => new(false, message);
}

using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.UnprocessableContent;

/// <summary>
/// The factory builds this for 422 responses with error code 1602.
/// </summary>
public class LanlalorUserNotActiveException : LanlalorUnprocessableContentException
{
    public string? Reason { get; }
    public string? CloudVaultId { get; }
}

using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.UnprocessableContent;

/// <summary>
/// The factory builds this for 422 responses with error code 1603.
/// </summary>
public class LanlalorUserLockedException : LanlalorUnprocessableContentException
{
    public string? Reason { get; }
    public string? CloudVaultId { get; }
}

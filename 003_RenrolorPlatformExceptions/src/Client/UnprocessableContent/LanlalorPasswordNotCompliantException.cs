using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.UnprocessableContent;

/// <summary>
/// The factory builds this for 422 responses with error code 1605.
/// </summary>
public class LanlalorPasswordNotCompliantException : LanlalorUnprocessableContentException
{
    public string? Reason { get; }
    public string? CloudVaultId { get; }
}

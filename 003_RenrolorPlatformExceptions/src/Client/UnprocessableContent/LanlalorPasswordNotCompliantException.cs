/*
 * A 422 error the factory builds for ErrorCode 1605; Reason and CloudVaultId come from the body's
 * extension members, null when absent.
 */
using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.UnprocessableContent;

public class LanlalorPasswordNotCompliantException(ProblemDetails? problemDetails = null) : LanlalorUnprocessableContentException(problemDetails)
{
    public string? Reason { get; } = GetExtensionValue(problemDetails, "reason");
    public string? CloudVaultId { get; } = GetExtensionValue(problemDetails, "cloudVaultId");
}

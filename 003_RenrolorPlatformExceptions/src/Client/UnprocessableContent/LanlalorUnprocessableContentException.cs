using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.UnprocessableContent;

/// <summary>
/// Status is always 422. This is also the fallback for missing or unmapped error codes.
/// </summary>
public class LanlalorUnprocessableContentException(ProblemDetails? problemDetails = null) : LanlalorClientException(problemDetails, 422)
{
    /// <summary>
    /// Reads an extension member of the error body by name, ignoring case; null when absent.
    /// </summary>
    protected static string? GetExtensionValue(ProblemDetails? problemDetails, string name) =>
        problemDetails?.Extensions?.FirstOrDefault(e => string.Equals(e.Key, name, StringComparison.OrdinalIgnoreCase)).Value?.ToString();
}

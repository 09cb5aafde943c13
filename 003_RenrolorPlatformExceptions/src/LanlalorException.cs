using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions;

/// <summary>
/// Base of every typed error. The message is fixed at construction from the problem details.
/// </summary>
public class LanlalorException(ProblemDetails? problemDetails = null, int? statusCode = null) : Exception(BuildMessage(problemDetails))
{
    public ProblemDetails? ProblemDetails { get; } = problemDetails;
    public int? StatusCode { get; } = statusCode;

    /// <summary>
    /// Precedence is Detail, then the non-empty extension values joined, then Title, then the
    /// generic text. Example: no Detail and extensions {a:"x", b:null, c:"y"} gives "x, y".
    /// </summary>
    private static string BuildMessage(ProblemDetails? problemDetails)
    {
        if (problemDetails == null)
        {
            return "An error occurred while processing the request.";
        }

        // First try: Use detail (should contain the backend's Message from StandardResponse)
        if (!string.IsNullOrEmpty(problemDetails.Detail))
        {
            return problemDetails.Detail;
        }

        // Second try: Check for any values in extensions
        var extensionValue = problemDetails.Extensions is { Count: > 0 }
            ? string.Join(", ", problemDetails.Extensions.Values.Select(v => v?.ToString()).Where(s => !string.IsNullOrEmpty(s)))
            : null;

        return (string.IsNullOrEmpty(extensionValue) ? problemDetails.Title : extensionValue) ?? "An error occurred while processing the request.";      // Fallback to title or something more general
    }
}

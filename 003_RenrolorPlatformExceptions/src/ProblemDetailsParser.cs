/*
 * Turns an error response body into ProblemDetails, returning null rather than throwing for blank
 * text, bad JSON or JSON without problem fields.
 */
using System.Text.Json;
using BriteNex.OpenApi.Common.Serialization;
using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions;

public static class ProblemDetailsParser
{
    public static ProblemDetails? TryParse(string? errorDescription)
    {
        if (string.IsNullOrWhiteSpace(errorDescription))
        {
            return null;
        }

        try
        {
            var problemDetails = BifrostJsonSerializer.Deserialize<ProblemDetails>(errorDescription);
            
            // Check if this looks like a ProblemDetails object
            if (problemDetails == null)
            {
                return null;
            }

            // At least one of ErrorCode, ErrorReason, Detail, Title or a non-empty Extensions must
            // be present.
            if (!problemDetails.ErrorCode.HasValue && 
                string.IsNullOrWhiteSpace(problemDetails.ErrorReason) &&
                string.IsNullOrWhiteSpace(problemDetails.Detail) &&
                string.IsNullOrWhiteSpace(problemDetails.Title) &&
                problemDetails.Extensions is not { Count: > 0 })
            {
                return null; // Not a valid ProblemDetails response
            }

            return problemDetails;
        }
        catch (JsonException)
        {
            // Only JsonException becomes null; any other failure propagates.
            return null;
        }
    }
}

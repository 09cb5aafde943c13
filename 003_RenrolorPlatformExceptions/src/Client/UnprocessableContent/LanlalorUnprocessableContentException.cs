using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.UnprocessableContent;

/// <summary>
/// Status is always 422. This is also the fallback for missing or unmapped error codes.
/// </summary>
public class LanlalorUnprocessableContentException(ProblemDetails? problemDetails = null) : LanlalorClientException(problemDetails, 422);

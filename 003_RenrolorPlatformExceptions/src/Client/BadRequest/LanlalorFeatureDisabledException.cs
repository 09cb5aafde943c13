using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest;

/// <summary>
/// The factory builds this for 400 responses with error code 1001.
/// </summary>
public class LanlalorFeatureDisabledException(ProblemDetails? problemDetails = null) : LanlalorBadRequestException(problemDetails);

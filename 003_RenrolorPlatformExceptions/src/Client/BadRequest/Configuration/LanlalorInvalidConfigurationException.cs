using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Configuration;

/// <summary>
/// Base of the configuration family: 400 with error code 1292, also used when the reason is missing or unmapped.
/// </summary>
public class LanlalorInvalidConfigurationException(ProblemDetails? problemDetails = null) : LanlalorBadRequestException(problemDetails);

using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Configuration;

/// <summary>
/// The factory builds this for error code 1292 with reason Malformed_Startup_Policy.
/// </summary>
public class LanlalorMalformedStartupPolicyException(ProblemDetails? problemDetails = null) : LanlalorInvalidConfigurationException(problemDetails);

using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Configuration;

/// <summary>
/// The factory builds this for error code 1292 with reason Missing_UI_Policy.
/// </summary>
public class LanlalorNoUiPolicyException(ProblemDetails? problemDetails = null) : LanlalorInvalidConfigurationException(problemDetails);

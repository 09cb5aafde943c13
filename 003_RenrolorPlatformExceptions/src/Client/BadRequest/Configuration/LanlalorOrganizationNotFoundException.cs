using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Configuration;

/// <summary>
/// The factory builds this for error code 1292 with reason Organization_Not_Found.
/// </summary>
public class LanlalorOrganizationNotFoundException(ProblemDetails? problemDetails = null) : LanlalorInvalidConfigurationException(problemDetails);

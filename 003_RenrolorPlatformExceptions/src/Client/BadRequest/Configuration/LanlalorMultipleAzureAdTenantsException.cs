using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Configuration;

/// <summary>
/// The factory builds this for error code 1292 with reason Multiple_Azure_Tenants_Found.
/// </summary>
public class LanlalorMultipleAzureAdTenantsException(ProblemDetails? problemDetails = null) : LanlalorInvalidConfigurationException(problemDetails);

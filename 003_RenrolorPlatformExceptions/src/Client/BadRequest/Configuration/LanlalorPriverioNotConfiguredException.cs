using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Configuration;

/// <summary>
/// The factory builds this for error code 1292 with reason Priverio_Not_Configured.
/// </summary>
public class LanlalorPriverioNotConfiguredException(ProblemDetails? problemDetails = null) : LanlalorInvalidConfigurationException(problemDetails);

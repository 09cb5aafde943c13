using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.License;

/// <summary>
/// Base of the licence family: 400 with error code 1291, also used when the reason is missing or unmapped.
/// </summary>
public class LanlalorInvalidLicenseException(ProblemDetails? problemDetails = null) : LanlalorBadRequestException(problemDetails);

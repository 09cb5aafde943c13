using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.License;

/// <summary>
/// The factory builds this for error code 1291 with reason License_Expired.
/// </summary>
public class LanlalorLicenseExpiredException(ProblemDetails? problemDetails = null) : LanlalorInvalidLicenseException(problemDetails);

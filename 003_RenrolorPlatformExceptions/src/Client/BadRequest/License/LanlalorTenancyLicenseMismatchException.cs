using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.License;

/// <summary>
/// The factory builds this for error code 1291 with reason Tenancy_License_Mismatch.
/// </summary>
public class LanlalorTenancyLicenseMismatchException(ProblemDetails? problemDetails = null) : LanlalorInvalidLicenseException(problemDetails);

using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.License;

/// <summary>
/// The factory builds this for error code 1291 with reason Tenancy_Mismatch.
/// </summary>
public class LanlalorTenancyMismatchException(ProblemDetails? problemDetails = null) : LanlalorInvalidLicenseException(problemDetails);

using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.License;

/// <summary>
/// The factory builds this for error code 1291 with reason User_Count_Exceeded.
/// </summary>
public class LanlalorUserCountExceededException(ProblemDetails? problemDetails = null) : LanlalorInvalidLicenseException(problemDetails);

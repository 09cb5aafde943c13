using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Password;

/// <summary>
/// Base of the password family: 400 with error code 1600, also used when the reason is missing or unmapped.
/// </summary>
public class LanlalorPasswordValidationException(ProblemDetails? problemDetails = null) : LanlalorBadRequestException(problemDetails);

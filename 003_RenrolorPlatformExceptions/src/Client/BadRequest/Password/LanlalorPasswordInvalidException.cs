using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Password;

/// <summary>
/// The factory builds this for error code 1600 with reason Password_Invalid.
/// </summary>
public class LanlalorPasswordInvalidException(ProblemDetails? problemDetails = null) : LanlalorPasswordValidationException(problemDetails);

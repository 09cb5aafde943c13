using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Password;

/// <summary>
/// The factory builds this for error code 1600 with reason Username_Invalid.
/// </summary>
public class LanlalorUsernameInvalidException(ProblemDetails? problemDetails = null) : LanlalorPasswordValidationException(problemDetails);

using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Msal;

/// <summary>
/// The factory builds this for error code 1100 with reason MSAL_Token_Invalid.
/// </summary>
public class LanlalorTokenInvalidException(ProblemDetails? problemDetails = null) : LanlalorMsalAuthenticationException(problemDetails);

using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Msal;

/// <summary>
/// The factory builds this for error code 1100 with reason MSAL_Token_Expired.
/// </summary>
public class LanlalorTokenExpiredException(ProblemDetails? problemDetails = null) : LanlalorMsalAuthenticationException(problemDetails);

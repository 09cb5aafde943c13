using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest.Msal;

/// <summary>
/// Base of the MSAL family: 400 with error code 1100, also used when the reason is missing or unmapped.
/// </summary>
public class LanlalorMsalAuthenticationException(ProblemDetails? problemDetails = null) : LanlalorBadRequestException(problemDetails);

/*
 * Status 401 error; the factory builds it without the error body.
 */
using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client;

public class LanlalorUnauthorizedException(ProblemDetails? problemDetails = null) : LanlalorClientException(problemDetails, 401);

/*
 * Status 403 error; the factory creates it without the error body.
 */
using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client;

public class LanlalorForbiddenException(ProblemDetails? problemDetails = null) : LanlalorClientException(problemDetails, 403);

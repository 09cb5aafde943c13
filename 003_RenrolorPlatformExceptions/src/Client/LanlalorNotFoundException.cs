/*
 * Status 404 error that keeps the optional error body for its message.
 */
using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client;

public class LanlalorNotFoundException(ProblemDetails? problemDetails = null) : LanlalorClientException(problemDetails, 404);

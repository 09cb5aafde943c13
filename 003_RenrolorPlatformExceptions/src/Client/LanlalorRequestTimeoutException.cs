/*
 * Status 408 error; 408 also counts as an offline-fallback status.
 */
using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client;

public class LanlalorRequestTimeoutException(ProblemDetails? problemDetails = null) : LanlalorClientException(problemDetails, 408);

/*
 * Client error fixed at status 400, keeping the optional error body.
 */
using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.BadRequest;

public class LanlalorBadRequestException(ProblemDetails? problemDetails = null) : LanlalorClientException(problemDetails, 400);

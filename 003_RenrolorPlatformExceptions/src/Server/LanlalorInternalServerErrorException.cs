/*
 * Server error fixed at status 500, keeping the optional error body.
 */
using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Server;

public class LanlalorInternalServerErrorException(ProblemDetails? problemDetails = null) : LanlalorServerException(problemDetails, 500);

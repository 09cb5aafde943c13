/*
 * Server-error base; the factory builds it directly for 5xx codes without their own type.
 */
using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Server;

public class LanlalorServerException(ProblemDetails? problemDetails = null, int? statusCode = null) : LanlalorException(problemDetails, statusCode);

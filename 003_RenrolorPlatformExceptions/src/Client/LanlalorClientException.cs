/*
 * Client-error base; the factory builds it directly for 4xx codes without their own type.
 */
using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client;

public class LanlalorClientException(ProblemDetails? problemDetails = null, int? statusCode = null) : LanlalorException(problemDetails, statusCode);

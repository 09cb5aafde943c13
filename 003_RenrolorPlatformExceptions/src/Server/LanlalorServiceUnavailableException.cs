/*
 * Server error for 502, 503 or 504 with no error body; status defaults to 503.
 */
namespace Renrolor.Platform.Exceptions.Server;

public class LanlalorServiceUnavailableException(int statusCode = 503) : LanlalorServerException(statusCode: statusCode);

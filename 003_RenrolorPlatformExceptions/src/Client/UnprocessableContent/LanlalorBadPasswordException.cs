using Renrolor.Platform.Exceptions.Models;

namespace Renrolor.Platform.Exceptions.Client.UnprocessableContent;

/// <summary>
/// The factory builds this for 422 responses with error code 1604.
/// </summary>
public class LanlalorBadPasswordException(ProblemDetails? problemDetails = null) : LanlalorUnprocessableContentException(problemDetails);

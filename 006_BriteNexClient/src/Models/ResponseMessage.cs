using System.Net;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// Represents an HTTP response with status code indication.
    /// </summary>
    /// <param name="StatusCode">The HTTP status code of the response.</param>
    public sealed record ResponseMessage(HttpStatusCode StatusCode)
    {
    }
}

using System.Net.Http;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// Represents an outgoing HTTP request with optional batching control.
    /// </summary>
    /// <param name="Message">The HTTP request message to be sent.</param>
    /// <param name="AllowBatching">Indicates whether the request can be batched with other requests.</param>
    public sealed record RequestMessage(
        HttpRequestMessage Message,
        bool AllowBatching
    )
    {
    }
}

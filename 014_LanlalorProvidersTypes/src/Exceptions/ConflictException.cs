using System.Net.Http;

namespace Lanlalor.Providers.Types.Exceptions
{
    /// <summary>
    /// A provider error that also carries the remote node the operation clashed with, so the host
    /// can resolve the conflict.
    /// </summary>
    public class ConflictException : ProviderException
    {
        public Node Node { get; }

        public ConflictException(ProviderError error, Node node) : base(error)
        {
            Node = node;
        }

        /// <summary>
        /// The error comes from the conflicting response, as for ProviderException(response).
        /// </summary>
        public ConflictException(HttpResponseMessage response, Node node) : base(response)
        {
            Node = node;
        }
    }
}

using System.Net.Http;

namespace Lanlalor.Providers.Types.Http
{
    /// <summary>
    /// Handed to the retry policy through the Polly context; the policy advances RetryAttempt.
    /// </summary>
    public class HttpRetryContext
    {
        public bool RetryAllowed { get; set; }
        public int RetryAttempt { get; set; }
        public HttpClient HttpClient { get; set; }
        public HttpClientCallbacks HttpClientCallbacks { get; set; }
    }
}

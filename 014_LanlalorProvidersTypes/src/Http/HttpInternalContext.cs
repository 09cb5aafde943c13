namespace Lanlalor.Providers.Types.Http
{
    /// <summary>
    /// Attached to each request under its type name so the message handlers can read it.
    /// </summary>
    public class HttpInternalContext
    {
        public HttpTelemetryContext TelemetryContext { get; set; }
        public HttpRetryContext RetryContext { get; set; }
    }
}

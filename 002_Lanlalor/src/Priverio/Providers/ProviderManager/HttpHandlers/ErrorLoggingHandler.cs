/*
 * Logs a warning for every response whose status is not a success, except 302, and returns the
 * response unchanged either way.
 */
using Lanlalor.Providers.Types;
using System.Net;

namespace Priverio.Providers.ProviderManager.HttpHandlers;
internal class ErrorLoggingHandler : DelegatingHandler
{
    private const string LogFormat = "Response from {0} {1}: (HTTP_STATUS={2}) {3}";
    /// <summary>
    /// Built with nameof, so the caller name follows any rename of the class or method.
    /// </summary>
    private static readonly string LoggingCallerName = $"{nameof(ErrorLoggingHandler)}.{nameof(SendAsync)}";
    private readonly ILogger _logger;

    public ErrorLoggingHandler(ILogger logger)
    {
        _logger = logger;
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var response = await base.SendAsync(request, cancellationToken);
        if (!response.IsSuccessStatusCode &&
            // ADFS responds with 302 for scenarios where mfa is required, and the acquire token call is expected to receive this response.
            response.StatusCode != HttpStatusCode.Found)
        {
            // Reading the body can fail, for example when the token is cancelled. The catch then
            // logs the exception text in place of the body, so the response still reaches the
            // caller.
            try
            {
                var body = await response.Content.ReadAsStringAsync(cancellationToken);
                _logger.Warning(null, LogFormat, LoggingCallerName, request.Method, request.RequestUri!, response.StatusCode, body);
            }
            catch (Exception ex)
            {
                _logger.Warning(null, LogFormat, LoggingCallerName, request.Method, request.RequestUri!, response.StatusCode, $"Could not get response body: {ex}");
            }
        }
        return response;
    }
}

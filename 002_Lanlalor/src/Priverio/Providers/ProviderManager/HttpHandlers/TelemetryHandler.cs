/*
 * Reports every HTTP call to the telemetry dispatcher from a finally block, so failed calls are
 * reported too. When the inner handler throws, a null response is passed on, and the dispatcher
 * logs a warning and skips it.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Priverio.Providers.ProviderManager.HttpHandlers;

public class TelemetryHandler : DelegatingHandler
{
    private readonly IHttpTelemetryDispatcher _httpTelemetryDispatcher;

    public TelemetryHandler(IHttpTelemetryDispatcher httpTelemetryDispatcher)
    {
        _httpTelemetryDispatcher = httpTelemetryDispatcher;
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        HttpResponseMessage response = null;

        try
        {
            response = await base.SendAsync(request, cancellationToken);
        }
        finally
        {
            _httpTelemetryDispatcher.DispatchHttpTelemetry(response!);
        }
        return response;
    }
}

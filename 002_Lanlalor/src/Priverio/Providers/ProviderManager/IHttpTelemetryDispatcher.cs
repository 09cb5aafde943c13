/*
 * Pairs a settable HttpTelemetryEventDelegate with a method that takes each HttpResponseMessage to
 * dispatch.
 */
using Lanlalor.Providers.Types;


namespace Priverio.Providers.ProviderManager
{
    public interface IHttpTelemetryDispatcher
    {
        HttpTelemetryEventDelegate HttpTelemetryEventDelegate { get; set; }

        void DispatchHttpTelemetry(HttpResponseMessage response);
    }
}

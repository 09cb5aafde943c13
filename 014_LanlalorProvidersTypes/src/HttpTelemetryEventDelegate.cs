/*
 * Callback receiving one HttpTelemetryEvent per call.
 */
using Lanlalor.Providers.Types.Models;

namespace Lanlalor.Providers.Types
{
    public delegate void HttpTelemetryEventDelegate(HttpTelemetryEvent httpTelemetryEvent);
}

/*
 * Sends telemetry events over HTTP, either singly or as a batch. SetupClient takes the endpoint
 * URL, an id token and a tenancy id, and SetMsalToken supplies a further token.
 */
using Renrolor.Huginn.Client.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IHttpTelemetryClient
    {
        void SetupClient(string telemetryUrl, string authenticationIdToken, System.Guid tenancyId);
        Task SendTelemetryAsync(TelemetryEventV1 telemetryEvent);

        Task SendTelemetryBatchAsync(IEnumerable<TelemetryEventV1> telemetryEvents);

        void SetMsalToken(string token);
    }
}

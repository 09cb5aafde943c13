/*
 * Configures the telemetry client from a startup policy, mapping group, id token, machine
 * discriminator and session id. The client is started and stopped asynchronously, and the MSAL
 * token can be replaced separately.
 */
using PRIVERIO.Client.CommonServices.Models;
using System.Threading.Tasks;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface ITelemetryService
    {
        void SetupTelemetryClient(StartupPolicy startupPolicy, MappingGroup mappingGroup, string authenticationIdToken, string userMachineDiscriminator, string sessionId);
        Task StartAsync();
        Task StopAsync();
        void SetMsalToken(string msalToken);
    }
}

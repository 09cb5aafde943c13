/*
 * Binder for a repository-wide synchronization, with no query options.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNodeRequestBinder
    {
        /// <summary>
        /// Takes an IdxFullDeltaSynchronization body, the flow-less counterpart of the repository
        /// flow body.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNodePostRequestSender Post(IdxFullDeltaSynchronization body);
    }
}

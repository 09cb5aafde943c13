/*
 * Binder for a named repository-level synchronization flow, offering only Post.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNodeRequestBinder
    {
        /// <summary>
        /// Takes an IdxFullDeltaSynchronizationFlow body, which differs from the object-level flow
        /// body type.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNodePostRequestSender Post(IdxFullDeltaSynchronizationFlow body);
    }
}

/*
 * Binder for a named-flow object synchronization, with no query options.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodeRequestBinder
    {
        /// <summary>
        /// Post is the only operation here and needs an IdxSingleObjectSynchronizationFlow body.
        /// The flow-less path takes IdxSingleObjectSynchronization instead.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodePostRequestSender Post(IdxSingleObjectSynchronizationFlow body);
    }
}

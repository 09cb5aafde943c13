/*
 * Node for one named synchronization flow of a single repository object, reached through the
 * string indexer of the object's synchronize node. Request is its only member.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;
    using global::BriteNex.Client.Tenancies;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeFlowNodeRequestBinder Request();
    }
}

/*
 * Node for one named synchronization flow at repository level, reached through the string indexer
 * of the repository synchronize node.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;
    using global::BriteNex.Client.Tenancies;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNodeRequestBinder Request();
    }
}

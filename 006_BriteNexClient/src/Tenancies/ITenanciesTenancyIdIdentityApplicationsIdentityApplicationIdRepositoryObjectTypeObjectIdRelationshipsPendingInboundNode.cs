/*
 * Marks the pending-inbound relationships path under one repository object. Its only member,
 * Request, starts a binder chain for querying that path.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;
    using global::BriteNex.Client.Tenancies;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Request();
    }
}

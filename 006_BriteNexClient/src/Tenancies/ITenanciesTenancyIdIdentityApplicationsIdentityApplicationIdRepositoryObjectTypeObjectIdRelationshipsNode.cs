/*
 * Node for one object's relationships. PendingExport and PendingInbound lead to separate sub-nodes
 * with their own binders, while Request() queries the relationships collection directly.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNode PendingExport { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNode PendingInbound { get; }
        /// <summary>
        /// Returns the binder whose Get() sender yields a RepositoryRelationshipsGetAllResponse.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Request();
    }
}

/*
 * Node for one object's associations. PendingExport and PendingInbound lead to separate sub-nodes
 * with their own binders, while Request() queries the associations collection directly.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNode PendingExport { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNode PendingInbound { get; }
        /// <summary>
        /// Returns the binder whose Get() sender yields a RepositoryAssociationsGetAllResponse.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNodeRequestBinder Request();
    }
}

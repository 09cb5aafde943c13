/*
 * Node for one object under an object type. It branches to five sub-nodes (Associations,
 * PendingExport, PendingInbound, Relationships and Synchronize) and offers Request() for reading
 * the object itself.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsNode Associations { get; }
        /// <summary>
        /// These PendingExport and PendingInbound members are per-object nodes whose senders return
        /// a single AppRepoObject. They are distinct from the same-named collection nodes on the
        /// object type node.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNode PendingExport { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNode PendingInbound { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNode Relationships { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdSynchronizeNode Synchronize { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder Request();
    }
}

/*
 * Node for one object type that branches four ways: two indexers, the PendingExport and
 * PendingInbound sub-nodes, and Request() for querying the object type's collection.
 */
namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNode
    {
        /// <summary>
        /// The compiler chooses between these two overloads by argument type. node[someGuid] lands
        /// here, while node["abc"] or node[someGuid.ToString()] lands on the string overload below.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdNode this[System.Guid AppRepoId] { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNode this[string ObjectId] { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNode PendingExport { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNode PendingInbound { get; }
        /// <summary>
        /// Returns the binder whose Get() sender yields a RepositoryGetAllResponse.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Request();
    }
}

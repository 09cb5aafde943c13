/*
 * Navigation node for a repository. The string indexer selects one object type segment, while
 * Clear and Synchronize lead to fixed sub-nodes with their own members.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNode this[string ObjectType] { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNode Clear { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNode Synchronize { get; }
    }
}

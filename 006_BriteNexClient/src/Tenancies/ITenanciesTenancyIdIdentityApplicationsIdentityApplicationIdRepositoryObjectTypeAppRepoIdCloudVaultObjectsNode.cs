/*
 * Collection node for cloud vault objects. Indexing with a Guid narrows the path to one
 * CloudVaultId node, while Request() acts on the collection itself and leads to Post.
 */
namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNode this[System.Guid CloudVaultId] { get; }
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodeRequestBinder Request();
    }
}

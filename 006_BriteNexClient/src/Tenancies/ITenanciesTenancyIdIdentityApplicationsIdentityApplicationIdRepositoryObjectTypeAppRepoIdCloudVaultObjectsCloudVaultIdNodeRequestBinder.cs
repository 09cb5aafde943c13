/*
 * Binder for one cloud vault id with two verbs. Patch takes a RepositoryVaultLinkPatchRequest body
 * and Delete takes none. Both return their own sender rather than this binder, so nothing chains
 * after either.
 */
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeRequestBinder
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodePatchRequestSender Patch(RepositoryVaultLinkPatchRequest body);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsCloudVaultIdNodeDeleteRequestSender Delete();
    }
}

/*
 * Binder for the cloud vault objects collection. Its only step is Post, which takes a
 * RepositoryCloudVaultLink body and returns the matching sender.
 */
using BriteNex.Client.Models;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodeRequestBinder
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeAppRepoIdCloudVaultObjectsNodePostRequestSender Post(RepositoryCloudVaultLink body);
    }
}

/*
 * Per-object pending-export node with only Request(). The Get sender of the binder it returns
 * yields a single AppRepoObject.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingExportNodeRequestBinder Request();
    }
}

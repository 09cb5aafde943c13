/*
 * Query binder for associations pending export. Its six setters return this binder so they chain.
 * Get() switches to the sender, which means every setter must run first.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder
    {
        /// <summary>
        /// Unlike the main associations binder, this one has no Attribute setter, so chains copied
        /// from that binder must drop that call.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Filter(string filter);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder OrderBy(string orderBy);
        /// <summary>
        /// Top and Skip take int and Count takes bool, for example
        /// .Top(10).Skip(20).Count(true).Get().
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Top(int top);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Skip(int skip);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeRequestBinder Count(bool count);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingExportNodeGetRequestSender Get();
    }
}

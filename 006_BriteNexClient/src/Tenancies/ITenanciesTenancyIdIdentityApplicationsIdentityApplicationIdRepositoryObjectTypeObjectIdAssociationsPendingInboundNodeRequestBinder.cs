/*
 * Query binder for associations pending inbound. Its six setters return this binder so they chain.
 * Get() switches to the sender, which means every setter must run first.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder
    {
        /// <summary>
        /// Unlike the main associations binder, this one has no Attribute setter, so chains copied
        /// from that binder must drop that call.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Filter(string filter);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder OrderBy(string orderBy);
        /// <summary>
        /// Top and Skip take int and Count takes bool, for example
        /// .Top(10).Skip(20).Count(true).Get().
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Top(int top);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Skip(int skip);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Count(bool count);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeGetRequestSender Get();
    }
}

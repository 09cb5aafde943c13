/*
 * Builds a query against the pending-inbound relationships of one repository object. It has the
 * same query methods as the pending-export relationship binder: no Attributes or Expand, unlike
 * the object-type level binders.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder
    {
        /// <summary>
        /// Every query setter returns the binder interface, so calls such as Select, then Filter,
        /// then Top can be chained before Get.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Filter(string filter);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder OrderBy(string orderBy);
        /// <summary>
        /// Top and Skip are plain ints, and this contract sets no limit on them.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Top(int top);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Skip(int skip);
        /// <summary>
        /// Count takes a bool, so it can be switched off explicitly as well as on.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeRequestBinder Count(bool count);
        /// <summary>
        /// Get ends the chain and yields the sender whose ExecuteAsync returns the pending-inbound
        /// relationships response.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNodeGetRequestSender Get();
    }
}

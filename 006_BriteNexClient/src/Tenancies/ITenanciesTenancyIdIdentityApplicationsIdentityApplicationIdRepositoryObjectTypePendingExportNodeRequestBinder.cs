/*
 * Builds a query for pending exports across an object type. Each setter returns this binder
 * interface, so calls can be chained before Get produces the sender.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder
    {
        /// <summary>
        /// Attributes is a string option that the relationship-level binders lack, and is found
        /// here and on the object-type pending-inbound binder.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Attributes(string attributes);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Filter(string filter);
        /// <summary>
        /// Expand takes one string, and like the other string setters has no format enforced by
        /// this contract.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Expand(string expand);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder OrderBy(string orderBy);
        /// <summary>
        /// Top and Skip are plain ints, and nothing here bounds or validates them.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Top(int top);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Skip(int skip);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeRequestBinder Count(bool count);
        /// <summary>
        /// Get is the only terminal method, because this path offers no write operations.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingExportNodeGetRequestSender Get();
    }
}

/*
 * Builds a query against the pending-export relationships of one repository object. Each query
 * method returns this binder interface, so settings can be chained in any order before Get turns
 * the chain into a sender.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder
    {
        /// <summary>
        /// Select, Filter and OrderBy each take a single string, so several fields or conditions
        /// have to be packed into one value by the caller.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder Filter(string filter);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder OrderBy(string orderBy);
        /// <summary>
        /// Top and Skip take plain int values, and nothing in this contract bounds them or rejects
        /// negatives.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder Top(int top);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder Skip(int skip);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeRequestBinder Count(bool count);
        /// <summary>
        /// Get is the only way to finish this chain, because the binder offers no Post, Patch or
        /// Delete.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNodeGetRequestSender Get();
    }
}

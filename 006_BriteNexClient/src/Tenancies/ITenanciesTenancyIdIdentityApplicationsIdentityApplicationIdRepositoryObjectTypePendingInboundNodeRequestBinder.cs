/*
 * Builds a query for pending inbound items across an object type. It has the same query methods as
 * the pending-export binder at this level, including Attributes and Expand.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder
    {
        /// <summary>
        /// Attributes and Expand appear on both object-type pending binders but not on the
        /// relationship-level ones, so code shared between levels cannot rely on them.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder Attributes(string attributes);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder Filter(string filter);
        /// <summary>
        /// Expand takes a single string value.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder Expand(string expand);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder OrderBy(string orderBy);
        /// <summary>
        /// Top and Skip take ints with no limit stated in this contract.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder Top(int top);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder Skip(int skip);
        /// <summary>
        /// Count takes a bool, so it can be set false explicitly.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder Count(bool count);
        /// <summary>
        /// Get ends the chain and yields the sender for this query.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeGetRequestSender Get();
    }
}

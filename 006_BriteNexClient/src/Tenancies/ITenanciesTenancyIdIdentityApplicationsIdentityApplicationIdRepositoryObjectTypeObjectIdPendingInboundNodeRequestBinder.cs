/*
 * Binder for one object's pending-inbound state. Attributes, Select and Expand each return this
 * binder for chaining, and Get() then switches to the sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder
    {
        /// <summary>
        /// There are no Filter, OrderBy, Top, Skip or Count setters here, because the result is one
        /// AppRepoObject.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder Attributes(string attributes);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeRequestBinder Expand(string expand);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdPendingInboundNodeGetRequestSender Get();
    }
}

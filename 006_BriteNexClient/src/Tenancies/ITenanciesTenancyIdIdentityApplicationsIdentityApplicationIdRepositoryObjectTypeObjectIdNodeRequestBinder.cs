/*
 * Binder for a single object. Attributes, Select and Expand each return this binder for chaining,
 * and Get() then switches to the sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder
    {
        /// <summary>
        /// This binder has no Filter, OrderBy, Top, Skip or Count setters, and its sender's result
        /// is one AppRepoObject.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder Attributes(string attributes);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeRequestBinder Expand(string expand);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdNodeGetRequestSender Get();
    }
}

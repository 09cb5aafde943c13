/*
 * Query binder for an object type collection. Its eight setters each return this same binder, so
 * they chain in any order. Get() then switches to the sender that runs the request.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Attributes(string attributes);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Filter(string filter);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Expand(string expand);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder OrderBy(string orderBy);
        /// <summary>
        /// Top and Skip take int and Count takes bool, unlike the string setters. A chain reads,
        /// for example, .Top(50).Skip(100).Count(true).Get().
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Top(int top);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Skip(int skip);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeRequestBinder Count(bool count);
        /// <summary>
        /// Get() returns a different type, so every setter call must come before it.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeNodeGetRequestSender Get();
    }
}

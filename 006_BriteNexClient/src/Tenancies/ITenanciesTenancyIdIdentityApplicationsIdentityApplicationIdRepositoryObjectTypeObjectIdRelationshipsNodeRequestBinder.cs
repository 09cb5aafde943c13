/*
 * Query binder for an object's relationships. Its seven setters each return this binder for
 * chaining. Get() switches to the relationships sender, so all setters must come before it.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder
    {
        /// <summary>
        /// This binder takes a singular Attribute, like the associations binder, whereas the object
        /// type and object id binders expose Attributes. A call written against one form will not
        /// compile against the other.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Attribute(string attribute);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Filter(string filter);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder OrderBy(string orderBy);
        /// <summary>
        /// Top and Skip take int and Count takes bool; the other setters take strings.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Top(int top);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Skip(int skip);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Count(bool count);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeGetRequestSender Get();
    }
}

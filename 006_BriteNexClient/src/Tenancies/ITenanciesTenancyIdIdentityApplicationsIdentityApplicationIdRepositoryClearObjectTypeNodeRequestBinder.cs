/*
 * Fluent binder reached through the Clear path for one object type. ObjectId and Attribute each
 * return this same binder, so they chain. Post returns a sender type instead, so every ObjectId or
 * Attribute call must come before Post.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder ObjectId(string objectId);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder Attribute(string attribute);
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodePostRequestSender Post();
    }
}

/*
 * Represents the clear action on an identity application's repository. Request leads to a POST on
 * the clear path that takes no body. The string indexer picks an object-type child node whose own
 * POST adds that object type to the path. Both senders return a ResponseMessage.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNode
    {
        /// <summary>
        /// Gets a child node by key: <c>/tenancies/{tenancy-id}/identity-applications/{identity-application-id}/repository/clear/{object-type}</c>.
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNode this[string ObjectType] { get; }
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodeRequestBinder Request();
    }
}

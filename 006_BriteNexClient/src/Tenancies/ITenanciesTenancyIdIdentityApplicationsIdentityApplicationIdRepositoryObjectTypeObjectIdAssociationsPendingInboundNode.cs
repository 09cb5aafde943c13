/*
 * Node for an object's associations pending inbound. It offers only Request(), which returns the
 * binder leading to a Get sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNode
    {
        ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdAssociationsPendingInboundNodeRequestBinder Request();
    }
}

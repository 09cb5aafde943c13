/*
 * Offers only Post, which has no body parameter; its sender's ExecuteAsync returns a
 * ResponseMessage for the clear call.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodePostRequestSender Post();
    }
}

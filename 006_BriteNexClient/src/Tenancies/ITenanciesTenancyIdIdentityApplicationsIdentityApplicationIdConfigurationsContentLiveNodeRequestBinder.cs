/*
 * Offers just Get, with no option methods to chain first; its sender's ExecuteAsync returns an
 * IdentityConfigurationContent.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNodeGetRequestSender Get();
    }
}

/*
 * Offers only Post, which takes no body argument; its sender's ExecuteAsync returns an
 * IdentityConfiguration parsed from the response.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNodePostRequestSender Post();
    }
}

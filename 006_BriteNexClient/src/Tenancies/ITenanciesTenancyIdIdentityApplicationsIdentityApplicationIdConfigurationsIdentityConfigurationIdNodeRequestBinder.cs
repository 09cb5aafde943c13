/*
 * Allows only Select before Get on one identity configuration, whereas the collection binder also
 * has Filter. The sender that Get returns gives back an IdentityConfiguration.
 */
using BriteNex.Client.Enums;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeRequestBinder Select(string select);
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeGetRequestSender Get();
    }
}

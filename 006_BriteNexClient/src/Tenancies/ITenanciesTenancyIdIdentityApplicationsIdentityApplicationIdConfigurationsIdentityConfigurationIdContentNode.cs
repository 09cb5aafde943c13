/*
 * Represents the content of one identity configuration; Request opens a binder whose Get returns
 * that content as IdentityConfigurationContent.
 */
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNode
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNodeRequestBinder Request();
    }
}

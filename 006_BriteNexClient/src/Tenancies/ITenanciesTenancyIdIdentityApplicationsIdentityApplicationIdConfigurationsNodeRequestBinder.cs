/*
 * Builds calls on an identity application's configurations collection. Filter and Select chain on
 * this binder. Get then lists the collection as IdentityConfigurationsGetAllResponse, or Post
 * sends a body and returns an IdentityConfiguration.
 */
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeRequestBinder Filter(string filter);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeRequestBinder Select(string select);
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeGetRequestSender Get();
        /// <summary>
        /// The body for Post is IdentityConfigurationContent, the same type the content endpoints
        /// return, rather than IdentityConfiguration.
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodePostRequestSender Post(global::BriteNex.Client.Models.IdentityConfigurationContent body);
    }
}

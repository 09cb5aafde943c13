/*
 * Represents the verify action on an identity application's configurations; Request opens a binder
 * whose only call is a POST that carries a validation body.
 */
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNode
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodeRequestBinder Request();
    }
}

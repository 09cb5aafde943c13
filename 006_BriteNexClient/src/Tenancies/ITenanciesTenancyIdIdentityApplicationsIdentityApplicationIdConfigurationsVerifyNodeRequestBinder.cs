/*
 * Offers only Post, which takes an IdentityContentValidation body; the sender's ExecuteAsync
 * returns a ContentValidationResult instead of a configuration.
 */
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNodePostRequestSender Post(global::BriteNex.Client.Models.IdentityContentValidation body);
    }
}

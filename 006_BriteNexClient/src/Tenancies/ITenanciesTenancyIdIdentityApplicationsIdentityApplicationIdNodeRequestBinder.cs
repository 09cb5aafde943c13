/*
 * Builds calls on one identity application. Select and Expand chain on this binder, and Get yields
 * a sender that returns an IdentityApplication. Patch takes an IdentityApplicationsPatchRequest
 * body and yields a sender that also returns an IdentityApplication.
 */
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeRequestBinder Select(string select);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeRequestBinder Expand(string expand);
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodeGetRequestSender Get();
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdNodePatchRequestSender Patch(global::BriteNex.Client.Models.Requests.IdentityApplicationsPatchRequest body);
    }
}

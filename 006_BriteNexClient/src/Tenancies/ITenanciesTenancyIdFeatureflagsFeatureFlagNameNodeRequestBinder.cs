/*
 * A one-flag binder without options. Put(body) or Delete() leads straight to a sender, and there
 * is no Get at this level.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdFeatureflagsFeatureFlagNameNodeRequestBinder
    {
        ITenanciesTenancyIdFeatureflagsFeatureFlagNameNodePutRequestSender Put(BriteNex.Client.Models.TenancyFeatureflagOverride body);
        ITenanciesTenancyIdFeatureflagsFeatureFlagNameNodeDeleteRequestSender Delete();
    }
}

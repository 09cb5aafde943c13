/*
 * Node for one feature flag of a tenancy. It has no children, only Request().
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdFeatureflagsFeatureFlagNameNode
    {
        ITenanciesTenancyIdFeatureflagsFeatureFlagNameNodeRequestBinder Request();
    }
}

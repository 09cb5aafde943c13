/*
 * Feature flags of a tenancy. The indexer takes a FeatureFlagName enum value rather than a Guid,
 * and Request() targets the whole set.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdFeatureflagsNode
    {
        ITenanciesTenancyIdFeatureflagsFeatureFlagNameNode this[BriteNex.Client.Enums.FeatureFlagName FeatureFlagName]
        {
            get;
        }

        ITenanciesTenancyIdFeatureflagsNodeRequestBinder Request();
    }
}

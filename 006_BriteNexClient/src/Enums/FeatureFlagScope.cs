namespace BriteNex.Client.Enums;

/// <summary>The scope of the feature flag</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum FeatureFlagScope
{
    /// <summary>
    /// Bootstrap is 1 and Tenant is 2.
    /// </summary>
    Bootstrap = 1,
    Tenant = 2,
}

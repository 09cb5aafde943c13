namespace BriteNex.Client.System
{
    /// <summary>
    /// Request node for the /system/featureflags/{feature-flag-name} API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemFeatureflagsFeatureFlagNameNode
    {
        /// <summary>
        /// Creates a request binder for this endpoint node
        /// </summary>
        /// <returns>A request binder with methods for selecting HTTP operations</returns>
        ISystemFeatureflagsFeatureFlagNameNodeRequestBinder Request();
    }
}

using BriteNex.Client.Enums;
using BriteNex.Client.System;


namespace BriteNex.Client.System
{
    /// <summary>
    /// Request node for the /system/featureflags API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemFeatureflagsNode
    {
        /// <summary>
        /// Node binder for /system/featureflags/{feature-flag-name} operations
        /// </summary>
        /// <param name="featureFlagName">Path parameter: feature-flag-name</param>
        /// <returns>Node interface for the specified path</returns>
        ISystemFeatureflagsFeatureFlagNameNode this[FeatureFlagName FeatureFlagName] { get; }


    }
}

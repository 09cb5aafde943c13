using BriteNex.Client.Models.Requests;

using System.Net.Http;

namespace BriteNex.Client.System
{
    /// <summary>
    /// Request binder interface for /system/featureflags/{feature-flag-name} node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemFeatureflagsFeatureFlagNameNodeRequestBinder
    {
        /// <summary>
        /// Creates a PATCH request to /system/featureflags/{feature-flag-name}
        /// </summary>
        /// <param name="body">The request body</param>
        /// <returns>A PATCH request sender</returns>
        ISystemFeatureflagsFeatureFlagNameNodePatchRequestSender Patch(SystemFeatureflagPatchRequest body);
    }
}

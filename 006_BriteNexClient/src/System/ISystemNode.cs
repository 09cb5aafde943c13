using BriteNex.Client.Enums;
using BriteNex.Client.System;

namespace BriteNex.Client.System
{
    /// <summary>
    /// Request node for the /system API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemNode
    {
        /// <summary>
        /// Node interface for /system/alerts endpoint
        /// </summary>
        ISystemAlertsNode Alerts { get; }

        /// <summary>
        /// Node interface for /system/featureflags endpoint
        /// </summary>
        ISystemFeatureflagsNode Featureflags { get; }

        /// <summary>
        /// Node interface for /system/resource-map endpoint
        /// </summary>
        ISystemResourceMapNode ResourceMap { get; }

        /// <summary>
        /// Node interface for /system/resources endpoint
        /// </summary>
        ISystemResourcesNode Resources { get; }


    }
}

using BriteNex.Client.Enums;
using BriteNex.Client.System;


namespace BriteNex.Client.System
{
    /// <summary>
    /// Request node for the /system/resources API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemResourcesNode
    {
        /// <summary>
        /// Node binder for /system/resources/{resource-type} operations
        /// </summary>
        /// <param name="resourceType">Path parameter: resource-type</param>
        /// <returns>Node interface for the specified path</returns>
        ISystemResourcesResourceTypeNode this[ResourceTypes ResourceType] { get; }


    }
}

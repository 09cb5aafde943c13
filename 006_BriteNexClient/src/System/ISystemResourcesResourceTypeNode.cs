using System;

namespace BriteNex.Client.System
{
    /// <summary>
    /// Request node for the /system/resources/{resource-type} API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemResourcesResourceTypeNode
    {
        /// <summary>
        /// Node binder for /system/resources/{resource-type}/{resource-id} operations
        /// </summary>
        /// <param name="resourceId">Path parameter: resource-id</param>
        /// <returns>Node interface for the specified path</returns>
        ISystemResourcesResourceTypeResourceIdNode this[Guid ResourceId] { get; }

        /// <summary>
        /// Creates a request binder for this endpoint node
        /// </summary>
        /// <returns>A request binder with methods for selecting HTTP operations</returns>
        ISystemResourcesResourceTypeNodeRequestBinder Request();
    }
}

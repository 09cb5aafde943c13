using BriteNex.Client.Models.Requests;

using System.Net.Http;

namespace BriteNex.Client.System
{
    /// <summary>
    /// Request binder interface for /system/resources/{resource-type}/{resource-id} node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemResourcesResourceTypeResourceIdNodeRequestBinder
    {
        /// <summary>
        /// Clause: select
        /// </summary>
        ISystemResourcesResourceTypeResourceIdNodeRequestBinder Select(string select);

        /// <summary>
        /// Clause: expand
        /// </summary>
        ISystemResourcesResourceTypeResourceIdNodeRequestBinder Expand(string expand);

        /// <summary>
        /// Creates a GET request to /system/resources/{resource-type}/{resource-id}
        /// </summary>
        /// <returns>A GET request sender</returns>
        ISystemResourcesResourceTypeResourceIdNodeGetRequestSender Get();

        /// <summary>
        /// Creates a PATCH request to /system/resources/{resource-type}/{resource-id}
        /// </summary>
        /// <param name="body">The request body</param>
        /// <returns>A PATCH request sender</returns>
        ISystemResourcesResourceTypeResourceIdNodePatchRequestSender Patch(SystemResourcesPatchRequest body);

        /// <summary>
        /// Creates a DELETE request to /system/resources/{resource-type}/{resource-id}
        /// </summary>
        /// <returns>A DELETE request sender</returns>
        ISystemResourcesResourceTypeResourceIdNodeDeleteRequestSender Delete();
    }
}

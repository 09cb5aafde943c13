using BriteNex.Client.Models.Requests;

using System.Net.Http;

namespace BriteNex.Client.System
{
    /// <summary>
    /// Request binder interface for /system/alerts/{system-alert-id} node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemAlertsSystemAlertIdNodeRequestBinder
    {
        /// <summary>
        /// Creates a PATCH request to /system/alerts/{system-alert-id}
        /// </summary>
        /// <param name="body">The request body</param>
        /// <returns>A PATCH request sender</returns>
        ISystemAlertsSystemAlertIdNodePatchRequestSender Patch(AlertsPatchRequest body);

        /// <summary>
        /// Creates a DELETE request to /system/alerts/{system-alert-id}
        /// </summary>
        /// <returns>A DELETE request sender</returns>
        ISystemAlertsSystemAlertIdNodeDeleteRequestSender Delete();
    }
}

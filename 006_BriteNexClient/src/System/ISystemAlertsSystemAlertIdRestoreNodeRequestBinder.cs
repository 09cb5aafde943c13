using System.Net.Http;

namespace BriteNex.Client.System
{
    /// <summary>
    /// Request binder interface for /system/alerts/{system-alert-id}/restore node operations
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemAlertsSystemAlertIdRestoreNodeRequestBinder
    {
        /// <summary>
        /// Creates a PATCH request to /system/alerts/{system-alert-id}/restore
        /// </summary>
        /// <returns>A PATCH request sender</returns>
        ISystemAlertsSystemAlertIdRestoreNodePatchRequestSender Patch();
    }
}

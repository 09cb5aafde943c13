using BriteNex.Client.System;
using System;

namespace BriteNex.Client.System
{
    /// <summary>
    /// Request node for the /system/alerts API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemAlertsNode
    {
        /// <summary>
        /// Node binder for /system/alerts/{system-alert-id} operations
        /// </summary>
        /// <param name="systemAlertId">Path parameter: system-alert-id</param>
        /// <returns>Node interface for the specified path</returns>
        ISystemAlertsSystemAlertIdNode this[Guid SystemAlertId] { get; }

        /// <summary>
        /// Creates a request binder for this endpoint node
        /// </summary>
        /// <returns>A request binder with methods for selecting HTTP operations</returns>
        ISystemAlertsNodeRequestBinder Request();
    }
}

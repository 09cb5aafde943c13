namespace BriteNex.Client.System
{
    /// <summary>
    /// Request node for the /system/alerts/{system-alert-id} API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ISystemAlertsSystemAlertIdNode
    {
        /// <summary>
        /// Node binder for /system/alerts/{system-alert-id}/restore operations
        /// </summary>
        /// <returns>Node interface for the specified path</returns>
        ISystemAlertsSystemAlertIdRestoreNode Restore { get; }

        /// <summary>
        /// Creates a request binder for this endpoint node
        /// </summary>
        /// <returns>A request binder with methods for selecting HTTP operations</returns>
        ISystemAlertsSystemAlertIdNodeRequestBinder Request();
    }
}

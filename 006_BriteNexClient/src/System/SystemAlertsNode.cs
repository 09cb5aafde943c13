namespace BriteNex.Client.System
{
    /// <summary>
    /// Request node for the `/system/alerts` path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class SystemAlertsNode : BriteNex.Client.Models.RequestNode, ISystemAlertsNode
    {
        private readonly InternalBifrostClient internalClient;
        public SystemAlertsNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "alerts")
        {
            this.internalClient = internalClient;
        }

        /// <summary>
        /// Gets the request node for the `system-alerts/{systemAlertId}` sub-path.
        /// </summary>
        public ISystemAlertsSystemAlertIdNode this[global::System.Guid SystemAlertId] => new SystemAlertsSystemAlertIdNode(this, SystemAlertId, this.internalClient);

        /// <summary>
        /// Creates a new fluent request binder which allows:
        ///   - setting the request method
        ///   - binding query parameters
        ///   - binding headers
        ///   - binding a JSON request body
        /// </summary>
        public ISystemAlertsNodeRequestBinder Request()
        {
            // The binder for the alert list takes no query options.
            return new SystemAlertsNodeRequestBinder(this.internalClient, GetPath());
        }
    }
}

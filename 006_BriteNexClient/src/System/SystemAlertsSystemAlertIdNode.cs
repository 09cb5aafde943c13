namespace BriteNex.Client.System
{
    /// <summary>
    /// Request node for the `/system/alerts/{systemAlertId}` path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class SystemAlertsSystemAlertIdNode : BriteNex.Client.Models.RequestNode, ISystemAlertsSystemAlertIdNode
    {
        private readonly InternalBifrostClient internalClient;
        public SystemAlertsSystemAlertIdNode(global::BriteNex.Client.Models.RequestNode? parent, Guid systemAlertId, InternalBifrostClient internalClient) : base(parent, "system-alert-id", systemAlertId)
        {
            this.internalClient = internalClient;
        }

        /// <summary>
        /// Gets the request node for the `restore` sub-path.
        /// </summary>
        public ISystemAlertsSystemAlertIdRestoreNode Restore => new SystemAlertsSystemAlertIdRestoreNode(this, this.internalClient);

        /// <summary>
        /// Creates a new fluent request binder which allows:
        ///   - setting the request method
        ///   - binding query parameters
        ///   - binding headers
        ///   - binding a JSON request body
        /// </summary>
        public ISystemAlertsSystemAlertIdNodeRequestBinder Request()
        {
            // GetPath() includes the alert id that this node was created with.
            return new SystemAlertsSystemAlertIdNodeRequestBinder(this.internalClient, GetPath());
        }
    }
}

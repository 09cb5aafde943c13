namespace BriteNex.Client.System
{
    /// <summary>
    /// Request node for the `/system` path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class SystemNode : BriteNex.Client.Models.RequestNode, ISystemNode
    {
        /// <summary>
        /// /system has no Request() method, so it is reachable only through its child nodes.
        /// </summary>
        private readonly InternalBifrostClient internalClient;
        public SystemNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "system")
        {
            this.internalClient = internalClient;
        }

        /// <summary>
        /// Gets the request node for the `alerts` sub-path.
        /// </summary>
        public ISystemAlertsNode Alerts => new SystemAlertsNode(this, this.internalClient);

        /// <summary>
        /// Gets the request node for the `featureflags` sub-path.
        /// </summary>
        public ISystemFeatureflagsNode Featureflags => new SystemFeatureflagsNode(this, this.internalClient);

        /// <summary>
        /// Gets the request node for the `resource-map` sub-path.
        /// </summary>
        public ISystemResourceMapNode ResourceMap => new SystemResourceMapNode(this, this.internalClient);

        /// <summary>
        /// Gets the request node for the `resources` sub-path.
        /// </summary>
        public ISystemResourcesNode Resources => new SystemResourcesNode(this, this.internalClient);

    }
}

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for the `/tenancies/{tenancyId}/metadata` path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdMetadataNode : BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdMetadataNode
    {
        private readonly InternalBifrostClient internalClient;
        public TenanciesTenancyIdMetadataNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "metadata")
        {
            this.internalClient = internalClient;
        }

        /// <summary>
        /// Creates a new fluent request binder which allows:
        ///   - setting the request method
        ///   - binding query parameters
        ///   - binding headers
        ///   - binding a JSON request body
        /// </summary>
        public ITenanciesTenancyIdMetadataNodeRequestBinder Request()
        {
            // The metadata binder accepts no query options, so only the path is used.
            return new TenanciesTenancyIdMetadataNodeRequestBinder(this.internalClient, GetPath());
        }
    }
}

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for the `/tenancies/{tenancyId}/security-questions` path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdSecurityQuestionsNode : BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdSecurityQuestionsNode
    {
        private readonly InternalBifrostClient internalClient;
        public TenanciesTenancyIdSecurityQuestionsNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "security-questions")
        {
            this.internalClient = internalClient;
        }

        /// <summary>
        /// Gets the request node for the `set` sub-path.
        /// </summary>
        public ITenanciesTenancyIdSecurityQuestionsSetNode Set => new TenanciesTenancyIdSecurityQuestionsSetNode(this, this.internalClient);

        /// <summary>
        /// Creates a new fluent request binder which allows:
        ///   - setting the request method
        ///   - binding query parameters
        ///   - binding headers
        ///   - binding a JSON request body
        /// </summary>
        public ITenanciesTenancyIdSecurityQuestionsNodeRequestBinder Request()
        {
            // This binder builds the GET for the question list. Setting questions goes through the
            // Set child node.
            return new TenanciesTenancyIdSecurityQuestionsNodeRequestBinder(this.internalClient, GetPath());
        }
    }
}

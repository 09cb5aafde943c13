namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for the `/tenancies/{tenancyId}/security-questions/set` path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdSecurityQuestionsSetNode : BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdSecurityQuestionsSetNode
    {
        private readonly InternalBifrostClient internalClient;
        public TenanciesTenancyIdSecurityQuestionsSetNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "set")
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
        public ITenanciesTenancyIdSecurityQuestionsSetNodeRequestBinder Request()
        {
            // The path ends in /set, and its only method is POST.
            return new TenanciesTenancyIdSecurityQuestionsSetNodeRequestBinder(this.internalClient, GetPath());
        }
    }
}

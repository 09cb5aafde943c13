namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for the `/tenancies/{tenancyId}/languages/{languageId}` path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdLanguagesLanguageIdNode : BriteNex.Client.Models.RequestNode, ITenanciesTenancyIdLanguagesLanguageIdNode
    {
        private readonly InternalBifrostClient internalClient;
        public TenanciesTenancyIdLanguagesLanguageIdNode(global::BriteNex.Client.Models.RequestNode? parent, Guid languageId, InternalBifrostClient internalClient) : base(parent, "language-id", languageId)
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
        public ITenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder Request()
        {
            // GetPath() supplies the route that already includes the tenancy and language ids, and
            // the binder appends the query string to it.
            return new TenanciesTenancyIdLanguagesLanguageIdNodeRequestBinder(this.internalClient, GetPath());
        }
    }
}

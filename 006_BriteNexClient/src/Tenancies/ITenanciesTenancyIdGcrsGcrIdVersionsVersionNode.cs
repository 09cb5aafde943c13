namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Node for one registry version. It has no request of its own and only leads on to Content.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsVersionNode
    {
        /// <summary>
        /// Gets the <c>content</c> navigation node.
        /// Direct path: /tenancies/{tenancy-id}/gcrs/{gcr-id}/versions/{version}/content
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNode Content { get; }

    }
}

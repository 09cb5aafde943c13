namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for the /tenancies/{tenancy-id}/applications/{application-id} API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdApplicationsApplicationIdNode
    {
        /// <summary>
        /// Creates a request binder for this endpoint node
        /// </summary>
        /// <returns>A request binder with methods for selecting HTTP operations</returns>
        ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Request();
    }
}

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request node for the /tenancies/{tenancy-id}/admins/{tenancy-admin-id}/accept API endpoint
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdAdminsTenancyAdminIdAcceptNode
    {
        /// <summary>
        /// Creates a request binder for this endpoint node
        /// </summary>
        /// <returns>A request binder with methods for selecting HTTP operations</returns>
        ITenanciesTenancyIdAdminsTenancyAdminIdAcceptNodeRequestBinder Request();
    }
}

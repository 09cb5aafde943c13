namespace WELTERIA.PRIVERIO.Authentication.Models
{
    /// <summary>
    /// The organization response class
    /// </summary>
    internal class OrganizationResponse
    {
        /// <summary>
        /// The list of Organizations as returned from Microsoft Graph.
        /// As we only support authentication of one tenancy, only the first value should be returned as this contains our "single" tenancy.
        /// </summary>
        public List<Organization> Value { get; set; }
    }

    /// <summary>
    /// The organization class
    /// </summary>
    internal class Organization
    {
        /// <summary>
        /// The verified domains as returned from Microsoft Graph.
        /// Each verified domain containers the initial domain, any custom domains and who might be parent domain to those custom domains.
        /// </summary>
        public List<OrganizationDomain> VerifiedDomains { get; set; }
    }

    /// <summary>
    /// The organization domain class
    /// </summary>
    internal class OrganizationDomain
    {
        /// <summary>
        /// The name of the domain
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// if this domain is the initial domain
        /// </summary>
        public bool IsInitial { get; set; }

        /// <summary>
        /// The type of the given domain. This is either "RootDomain" or "Custom"
        /// </summary>
        public string Type { get; set; }
    }
}

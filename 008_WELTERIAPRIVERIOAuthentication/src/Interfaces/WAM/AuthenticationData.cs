namespace WELTERIA.PRIVERIO.Authentication.Interfaces.WAM
{
    /// <summary>
    /// Sign-in state for one account: the Graph token and its expiry, plus one entry for each
    /// document site token obtained.
    /// </summary>
    public class AuthenticationData
    {
        /// <summary>
        /// The username of the account being authenticated
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// The graph id
        /// </summary>
        public string GraphUserId { get; set; }

        /// <summary>
        /// The tenancy id
        /// </summary>
        public string GraphTenancyId { get; set; }

        /// <summary>
        /// The application id to use for authentication
        /// </summary>
        public Guid ApplicationId { get; set; }

        /// <summary>
        /// The application's tenancy id
        /// </summary>
        public Guid TenancyId { get; set; }

        /// <summary>
        /// The Graph access token
        /// </summary>
        public string GraphToken { get; set; }

        /// <summary>
        /// THe Graph ID Token
        /// </summary>
        public string GraphIdToken { get; set; }

        /// <summary>
        /// The user agent header to use for this user
        /// </summary>
        public string UserAgentHeader { get; set; }

        /// <summary>
        /// When the Graph token will expire
        /// </summary>
        public DateTimeOffset GraphExpiryTime { get; set; }

        /// <summary>
        /// A list of SharePoint Authentications that exist
        /// </summary>
        public List<SharePointAuthenticationData> SPOAuthentications { get; set; }
    }
}

namespace WELTERIA.PRIVERIO.Authentication.Models
{
    /// <summary>
    /// One sign-in identity as shown to the user; LastLogin is kept as a string, so it is never
    /// parsed or compared as a date here.
    /// </summary>
    public class IdentityDetails
    {
        /// <summary>
        /// What state this identity is in
        /// </summary>
        public IdentityState State { get; set; }
        /// <summary>
        /// The username linked to this identity
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// The identifier of this identity
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// The last date and time that this user logged in
        /// </summary>
        public string LastLogin { get; set; }

        /// <summary>
        /// The method used to discover the environment
        /// </summary>
        public DiscoveryType DiscoveryType { get; set; }

        public IdentityDetails(IdentityState state, string username, string userId, string lastLogin, DiscoveryType discoveryType)
        {
            State = state;
            Username = username;
            UserId = userId;
            LastLogin = lastLogin;
            this.DiscoveryType = discoveryType;
        }

        /// <summary>
        /// Constructor used for existing cached identities.
        /// </summary>
        /// <param name="state"></param>
        /// <param name="username"></param>
        /// <param name="userId"></param>
        /// <param name="lastLogin"></param>
        public IdentityDetails(IdentityState state, string username, string userId, string lastLogin)
        {
            State = state;
            Username = username;
            UserId = userId;
            LastLogin = lastLogin;
        }
    }
}

namespace WELTERIA.PRIVERIO.Authentication.Interfaces
{
    /// <summary>
    /// Represents the type of device the end user is joined to.
    /// </summary>
    public class AADJoinedInformation
    {
        /// <summary>
        /// The domain join type of the device the user is logging into.
        /// </summary>
        public DomainJoinType Type { get; set; }
        /// <summary>
        /// The email address of the logged in user.
        /// Used as a utility to pre-prime logins.
        /// </summary>
        public string EmailAddress { get; set; }
        /// <summary>
        /// The tenancy id of the organziation the device is joined to.
        /// This allows us to workout what tenancy the user should be authenticating to and limit them in-case they've authenticated a different tenancy recently.
        /// </summary>
        public string TenancyId { get; set; }
        /// <summary>
        /// The Tenancy name the device is joined to.
        /// </summary>
        public string TenantDisplayName { get; set; }
    }
}
